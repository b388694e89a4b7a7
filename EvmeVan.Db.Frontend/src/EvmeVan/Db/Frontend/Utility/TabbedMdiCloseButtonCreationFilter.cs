/*
 * Replaces the image part of tabbed MDI tabs with a close-button element and places it beside the
 * tab's text according to the tab orientation. BeforeCreateChildElements returns false, so the
 * default children are built first. AfterCreateChildElements then swaps each image element for a
 * NewMdiTabCloseButton in its parent's child list. The button and the text element next to it
 * trade rectangles and collection order. On horizontal tabs the button ends up right of the text,
 * on left tabs above it, and on right tabs below it. Failures are logged, and any button already
 * constructed is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.ImageAndTextUIElement;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabs;
using log4net;

namespace EvmeVan.Db.Frontend.Utility
{
    internal class TabbedMdiCloseButtonCreationFilter : IUIElementCreationFilter
    {
        #region Fields

        /// <summary>
        /// Read only for the tab orientation that decides where the button goes.
        /// </summary>
        private readonly UltraTabbedMdiManager _mdiManager;

        #endregion

        #region Static

        private static ILog Logger { get; set; }

        #endregion

        #region Constructor

        static TabbedMdiCloseButtonCreationFilter () { Logger = LogManager.GetLogger (typeof(TabbedMdiCloseButtonCreationFilter)); }

        public TabbedMdiCloseButtonCreationFilter (UltraTabbedMdiManager manager) {
            _mdiManager = manager;
        }

        #endregion

        #region IUIElementCreationFilter imp

        public void AfterCreateChildElements (UIElement parent) {
            // Acts only when the element just built is an image-and-text image element. Every
            // other element passes through unchanged.
            var element = parent as ImageAndTextDependentImageUIElement;
            if (element != null) {
                UIElement parentUIElement = element.Parent;
                NewMdiTabCloseButton closeButton = null;
                try {
                    closeButton = new NewMdiTabCloseButton (parentUIElement);
                    // The button takes the image's rectangle, then replaces the image at index 0
                    // of the parent's children.
                    closeButton.Rect = element.Rect;

                    parentUIElement.ChildElements.Remove (element);
                    parentUIElement.ChildElements.Insert (0, closeButton);

                    // The swap needs a neighbour at index 1, and SwapChildElementsVertically
                    // further requires that neighbour to be the text element.
                    if (parentUIElement.ChildElements.Count >= 2)
                        SwapChildElementsVertically (parentUIElement, 0);
                } catch (Exception e) {
                    Logger.Error (e);
                    
                    // The button exists only if its constructor succeeded, so it is disposed only
                    // in that case.
                    if (closeButton != null)
                        closeButton.Dispose ();
                }
            }
        }

        /// <summary>
        /// False lets the default child elements be created, so AfterCreateChildElements has an
        /// image element to replace.
        /// </summary>
        public bool BeforeCreateChildElements (UIElement parent) { return false; }

        #endregion

        #region Private

        /// <summary>
        /// The element at startIndex is the close button and the next one is the text. Nothing
        /// changes unless the second element is the text element, or for orientations not listed.
        /// </summary>
        private void SwapChildElementsVertically (UIElement pe, int startIndex) {
            UIElement firstElement = pe.ChildElements[startIndex];
            UIElement secondElement = pe.ChildElements[startIndex + 1];

            if (secondElement is ImageAndTextDependentTextUIElement) {
                switch (_mdiManager.TabGroupSettings.TabOrientation) {
                    case TabOrientation.Default:
                    case TabOrientation.TopLeft:
                    case TabOrientation.TopRight:
                    case TabOrientation.BottomLeft:
                    case TabOrientation.BottomRight:
                        //images on the left.
                        //swap horizontally.
                        Rectangle textRect =
                            new Rectangle (firstElement.Rect.X,
                                           secondElement.Rect.Y,
                                           secondElement.Rect.Width, secondElement.Rect.Height);

                        // Example: button at X=2 with width 16 and text at X=18 with width 60. The
                        // text moves to X=2 and the button to X=62, just past the text.
                        Rectangle closeBtnRect =
                            new Rectangle (firstElement.Rect.X + secondElement.Rect.Width,
                                           firstElement.Rect.Y,
                                           firstElement.Rect.Width, firstElement.Rect.Height);

                        firstElement.Rect = closeBtnRect;
                        secondElement.Rect = textRect;

                        // Reversing the two entries keeps their collection order in step with the
                        // new positions.
                        pe.ChildElements.Reverse (startIndex, 2);
                        break;
                    case TabOrientation.LeftTop:
                    case TabOrientation.LeftBottom:
                        //close btn above the image.
                        //swap vertically.
                        Rectangle closeBtnRect2 = new Rectangle (firstElement.Rect.X,
                                                                 secondElement.Rect.Y,
                                                                 firstElement.Rect.Width, firstElement.Rect.Height);

                        Rectangle textRect2 =
                            new Rectangle (secondElement.Rect.X,
                                           secondElement.Rect.Y + firstElement.Rect.Height,
                                           secondElement.Rect.Width, secondElement.Rect.Height);

                        // The button keeps its X and takes the text's Y, and the text moves down
                        // by the button's height. Example: text at Y=20 and a 16-pixel button put
                        // the text at Y=36.
                        firstElement.Rect = closeBtnRect2;
                        secondElement.Rect = textRect2;

                        pe.ChildElements.Reverse (startIndex, 2);
                        break;
                    case TabOrientation.RightTop:
                    case TabOrientation.RightBottom:
                        //images above close btn
                        //swap vertically.
                        Rectangle textRect3 =
                          new Rectangle (secondElement.Rect.X,
                                         firstElement.Rect.Y,
                                         secondElement.Rect.Width, secondElement.Rect.Height);

                        Rectangle closeBtnRect3 =
                            new Rectangle (firstElement.Rect.X,
                                           firstElement.Rect.Y + secondElement.Rect.Height,
                                           firstElement.Rect.Width, firstElement.Rect.Height);

                        // The text moves up to the button's old Y, and the button moves below it
                        // by the text's height.
                        firstElement.Rect = closeBtnRect3;
                        secondElement.Rect = textRect3;

                        pe.ChildElements.Reverse (startIndex, 2);
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion
    }
}
