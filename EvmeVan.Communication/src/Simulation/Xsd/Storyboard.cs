using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

using log4net;



namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DesignerCategory("code")]
    public class FixedStartingPointInTime
    {
        private DateTime dateTimeField;

        [XmlAttribute]
        public DateTime DateTime
        {
            get { return this.dateTimeField; }
            set { this.dateTimeField = value; }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class StoryboardRef : ExternalXmlFileRef
    {
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    public class Delay
    {
        private DateTime durationField;

        [XmlAttribute(DataType = "time")]
        public DateTime Duration
        {
            get { return this.durationField; }
            set { this.durationField = value; }
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    public class Storyboard
    {
        private FixedStartingPointInTime fixedStartingPointInTimeField;
        private ConnectionStateLoop connectionStateLoopField;
        private Loop[] loopField;

        public FixedStartingPointInTime FixedStartingPointInTime
        {
            get { return this.fixedStartingPointInTimeField; }
            set { this.fixedStartingPointInTimeField = value; }
        }

        public ConnectionStateLoop ConnectionStateLoop
        {
            get { return this.connectionStateLoopField; }
            set { this.connectionStateLoopField = value; }
        }

        [XmlElement("Loop")]
        public Loop[] Loop
        {
            get { return this.loopField; }
            set { this.loopField = value; }
        }

	    private int CurrentLoop { get; set; }

	    internal bool IsFinished { get; set; }

	    internal object NextItem
	    {
		    get
		    {
				if (IsFinished)
				{
					return null;
				}
                if (!this.Loop[CurrentLoop].IsFinished)
                { 	
					return this.Loop[CurrentLoop].NextItem;
				}
				else
				{
					CurrentLoop++;
					if (CurrentLoop >= this.Loop.Length)
					{
						IsFinished = true;
						return null;
					}
					else
					{
						this.Loop[CurrentLoop].Reset();
						return this.NextItem;
					}
				}
		    }
	    }

	    internal void Reset()
	    {
		    CurrentLoop = 0;
		    IsFinished = false;
	        this.Loop[CurrentLoop].Reset();
	        if (this.ConnectionStateLoop != null)
            {
                this.ConnectionStateLoop.Reset();
            }
	    }

	    internal ConnectionStateLoop StoryboardConnectionStateLoop
	    {
		    get { return this.ConnectionStateLoop;}
	    }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ConnectionStateLoop
    {
        private object[] itemsField;
        private int countField;
        private bool countFieldSpecified;

        [XmlElement("ConnectionRepairedEvent", typeof(ConnectionRepairedEvent))]
        [XmlElement("ConnectionInterruptedEvent", typeof(ConnectionInterruptedEvent))]
        [XmlElement("Delay", typeof(Delay))]
        public object[] Items
        {
            get { return this.itemsField; }
            set { this.itemsField = value; }
        }

        [XmlAttribute]
        public int Count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }

        [XmlIgnore]
        public bool CountSpecified
        {
            get { return this.countFieldSpecified; }
            set { this.countFieldSpecified = value; }
        }

	    private int ItemIndex { get; set; }

        private int IterationNumber { get; set; }

	    private bool _isFinished;

	    internal bool IsFinished
	    {
		    get { return this._isFinished || (CountSpecified && this.Count == 0); }
		    set { _isFinished= value; }
	    }

	    internal object NextItem
	    {
		    get
		    {
				if (IsFinished)
				{
					return null;
				}

				object nextItem = this.Items[this.ItemIndex];

					this.ItemIndex++;
					if (this.ItemIndex >= this.Items.Length)
					{
						this.ItemIndex = 0;
                        if (CountSpecified)
                        {
                            this.IterationNumber++;
                            if (this.IterationNumber >= this.Count)
                            {
                                this.IsFinished = true;
                            }
                        }
					}
				return nextItem;
		    }
	    }

	    internal void Reset()
	    {
		    this.ItemIndex = 0;
            this.IterationNumber = 0;
		    this.IsFinished = false;
	    }

    }

    [Serializable]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class Loop
    {
        private object[] itemsField;
        private int countField;
        private bool countFieldSpecified;

        [XmlElement("ProjectLoadedEvent", typeof(ProjectLoadedEvent))]
        [XmlElement("ToleranceChangedEvent", typeof(ToleranceChangedEvent))]
        [XmlElement("ConnectionInterruptedEvent", typeof(ConnectionInterruptedEvent))]
        [XmlElement("DataSetLoadedEvent", typeof(DataSetLoadedEvent))]
        [XmlElement("AxisIndependentResultAvailableEvent", typeof(AxisIndependentResultAvailableEvent))]
        [XmlElement("ParameterChangedEvent", typeof(ParameterChangedEvent))]
        [XmlElement("PressResultAvailableEvent", typeof(PressResultAvailableEvent))]
        [XmlElement("SettingsChangedEvent", typeof(SettingsChangedEvent))]
        [XmlElement("UserChangedEvent", typeof(UserChangedEvent))]
        [XmlElement("Delay", typeof(Delay))]
        [XmlElement("AxisIndependentParameterChangedEvent", typeof(AxisIndependentParameterChangedEvent))]
        public object[] Items
        {
            get { return this.itemsField; }
            set { this.itemsField = value; }
        }

        [XmlAttribute]
        public int Count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }

        [XmlIgnore]
        public bool CountSpecified
        {
            get { return this.countFieldSpecified; }
            set { this.countFieldSpecified = value; }
        }

	    private int ItemIndex { get; set; }

	    private int IterationNumber { get; set; }

	    private bool _isFinished;

	    internal bool IsFinished
	    {
		    get { return this._isFinished || (CountSpecified && this.Count == 0); }
		    set { _isFinished= value; }
	    }

	    internal object NextItem
	    {
		    get
		    {
				if (IsFinished)
				{
					return null;
				}

				object nextItem = this.Items[this.ItemIndex];

					this.ItemIndex++;
					if (this.ItemIndex >= this.Items.Length)
					{
						this.ItemIndex = 0;
                        if (CountSpecified)
                        {
                            this.IterationNumber++;
                            if (this.IterationNumber >= this.Count)
                            {
                                this.IsFinished= true;
                            }
                        }
					}
				return nextItem;
		    }
	    }

	    internal void Reset()
	    {
		    this.ItemIndex = 0;
	        this.IterationNumber = 0;
		    this.IsFinished = false;
	    }

    }
}
