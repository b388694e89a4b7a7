/*
 * Holds the options and the process result history that every group node carries. Options are
 * required by both constructors. Only the history field is marked as a data member.
 */
using System;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    [DataContract]
    public abstract class ProcessResultGroupBase
    {
        [DataMember(Name = "ProcessResultHistory")]
        private readonly ProcessResultHistory _processResultHistory;

        public Options Options { get; private set; }

        public ProcessResultHistory ProcessResultHistory
        {
            get { return _processResultHistory; }
        }

        protected ProcessResultGroupBase(Options options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            Options = options;
            // Child groups start with a fresh, empty history that their parent fills.
            _processResultHistory = new ProcessResultHistory();
        }

        /// <summary>
        /// Root groups keep the reference to the given history rather than creating a new one.
        /// </summary>
        protected ProcessResultGroupBase(Options options, ProcessResultHistory processResultHistory)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            if (processResultHistory == null)
            {
                throw new ArgumentNullException("processResultHistory");
            }
            Options = options;
            _processResultHistory = processResultHistory;
        }
    }
}
