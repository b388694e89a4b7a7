/*
 * Describes a tolerance window by its top, bottom, left and right bounds plus activity, attribute,
 * logic and relevance. One constructor takes already-converted bounds and zeroes the raw fields.
 * The other converts a ToleranceRect, scaling top and bottom by the force factor and left and
 * right by the stroke factor, and keeps the unscaled numbers in the raw fields. Subclasses decide
 * the Id, which only they can set.
 */
using System;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    public abstract class Tolerance
    {
        protected Tolerance(int id, double top, double left, double bottom, double right, bool active, int attribute, string description, ToleranceLogic logic, ToleranceRelevance relevance)
        {
            Id = id;
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
            Active = active;
            Attribute = attribute;
            Description = description;
            Logic = logic;
            Relevance = relevance;

            // Without a source rectangle there is nothing raw to keep, so the raw fields read 0
            // even when the converted bounds are not 0.
            Left_Raw = 0;
            Right_Raw = 0;
            Top_Raw = 0;
            Bottom_Raw = 0;
        }

        protected Tolerance(ToleranceRect source, double newtonPerUnit, double micrometerPerUnit, bool active, ToleranceLogic logic, ToleranceRelevance relevance)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Top and bottom scale by newtonPerUnit; for example, Top 250 with newtonPerUnit 0.1
            // gives 25.
            Top = source.Top * newtonPerUnit;
            // Left and right scale by micrometerPerUnit and are then divided by 1000, turning
            // micrometres into millimetres. For example, Left 400 with micrometerPerUnit 2.5 gives
            // 400 * 2.5 / 1000 = 1.
            Left = source.Left * micrometerPerUnit / 1000;
            Bottom = source.Bottom * newtonPerUnit;
            Right = source.Right * micrometerPerUnit / 1000;
            Active = active;
            Attribute = source.Attr;
            Description = source.Description;
            Relevance = relevance;
            Logic = logic;

            // Unscaled copies keep the source rectangle's values available without dividing by the
            // factors.
            Left_Raw = source.Left;
            Right_Raw = source.Right;
            Top_Raw = source.Top;
            Bottom_Raw = source.Bottom;
        }

        [DataMember]
        public bool Active { get; private set; }

        [DataMember]
        public int Attribute { get; private set; }

        [DataMember]
        public double Bottom { get; private set; }

        [DataMember]
        public string Description { get; private set; }

        /// <summary>
        /// The protected setter lets ForceTolerance and StrokeTolerance assign Id after the
        /// conversion constructor, which does not set it.
        /// </summary>
        [DataMember]
        public int Id { get; protected set; }

        [DataMember]
        public double Left { get; private set; }

        [DataMember]
        public ToleranceLogic Logic { get; private set; }

        [DataMember]
        public ToleranceRelevance Relevance { get; private set; }

        [DataMember]
        public double Right { get; private set; }

        [DataMember]
        public double Top { get; private set; }

        [DataMember]
        public double Top_Raw { get; private set; }

        [DataMember]
        public double Bottom_Raw { get; private set; }

        [DataMember]
        public double Left_Raw { get; private set; }

        [DataMember]
        public double Right_Raw { get; private set; }
    }
}
