namespace EvmeVan.Communication.Simulation {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;


    /// <summary>
    /// Exception raised by the simulation.
    /// </summary>
    [Serializable]
    internal class SimulationException : Exception
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationException"/> class.
        /// </summary>
        internal SimulationException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationException" /> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        internal SimulationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"></see> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info"></paramref> parameter is null.</exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or <see cref="P:System.Exception.HResult"></see> is zero (0).</exception>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "Default constructor replaced by alternative constructor.")]
        protected SimulationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
