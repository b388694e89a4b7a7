// Stand-in for the rendering hooks of the suite (Infragistics.Win.UIElement and its kin, the draw and
// creation filter interfaces). No renderer is rebuilt: the stand-in controls build small element trees
// only where the frontend's filters hook in (grid sort indicators, MDI tab close buttons) and hand them to the filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>An item that the user can select (a grid row, cell or column).</summary>
    public interface ISelectableItem
    {
    }

    /// <summary>A rectangle of a control's surface with the object it shows.</summary>
    public class UIElement : IDisposable
    {
        private readonly object _context;

        public UIElement(UIElement parent) : this(parent, null) { }

        internal UIElement(UIElement parent, object context)
        {
            Parent = parent;
            _context = context;
            ChildElements = new UIElementsCollection();
        }

        public UIElement Parent { get; private set; }

        public Rectangle Rect { get; set; }

        public UIElementsCollection ChildElements { get; }

        /// <summary>The selectable item this element or one of its parents shows.</summary>
        public ISelectableItem SelectableItem => (_context as ISelectableItem) ?? Parent?.SelectableItem;

        /// <summary>The object of the given type that this element or one of its parents shows.</summary>
        public object GetContext(Type type)
        {
            for (var element = this; element != null; element = element.Parent)
            {
                if (element._context != null && type.IsInstanceOfType(element._context)) return element._context;
            }
            return null;
        }

        public virtual void Dispose()
        {
            Parent = null;
        }
    }

    /// <summary>The child elements of an element.</summary>
    public class UIElementsCollection : IEnumerable<UIElement>
    {
        private readonly List<UIElement> _elements = new List<UIElement>();

        public int Count => _elements.Count;

        public UIElement this[int index] => _elements[index];

        public void Add(UIElement element) => _elements.Add(element);

        public void Insert(int index, UIElement element) => _elements.Insert(index, element);

        public void Remove(UIElement element) => _elements.Remove(element);

        public void Reverse(int index, int count) => _elements.Reverse(index, count);

        public IEnumerator<UIElement> GetEnumerator() => _elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>What a draw filter gets: the element being drawn and the graphics to draw on.</summary>
    public struct UIElementDrawParams
    {
        internal UIElementDrawParams(UIElement element, Graphics graphics)
        {
            Element = element;
            Graphics = graphics;
        }

        public UIElement Element { get; }

        public Graphics Graphics { get; }
    }

    /// <summary>Takes over drawing elements.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>Changes the child elements an element creates.</summary>
    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);

        bool BeforeCreateChildElements(UIElement parent);
    }

    /// <summary>Hands an element to a draw filter; true when the filter drew it.</summary>
    internal static class DrawFilterHelper
    {
        internal static bool Draw(IUIElementDrawFilter filter, UIElement element, Graphics graphics)
        {
            if (filter == null) return false;
            var drawParams = new UIElementDrawParams(element, graphics);
            if ((filter.GetPhasesToFilter(ref drawParams) & DrawPhase.BeforeDrawElement) == 0) return false;
            return filter.DrawElement(DrawPhase.BeforeDrawElement, ref drawParams);
        }
    }
}

namespace Infragistics.Win.ImageAndTextUIElement
{
    /// <summary>The image part of an element that shows an image and a text.</summary>
    public class ImageAndTextDependentImageUIElement : UIElement
    {
        public ImageAndTextDependentImageUIElement(UIElement parent) : base(parent) { }
    }

    /// <summary>The text part of an element that shows an image and a text.</summary>
    public class ImageAndTextDependentTextUIElement : UIElement
    {
        public ImageAndTextDependentTextUIElement(UIElement parent) : base(parent) { }
    }
}
