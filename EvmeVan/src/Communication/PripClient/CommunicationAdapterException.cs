/*
 * Exception that carries an integer error code from the communication adapter.
 * IsConnectionDisturbed classifies that code, and the constructors that take no code leave it at
 * 0.
 */
using System;
using System.Runtime.InteropServices;
namespace EvmeVan.Communication.PripClient
{
    public class CommunicationAdapterException : Exception
    {
        private int _errorCode;
        /// <summary>
        /// This is true only for codes -4 and -6. Every other code, including the default 0 from
        /// the code-less constructors, reports false.
        /// </summary>
        public bool IsConnectionDisturbed
        {
            // The bool is marshalled as a single byte when a native caller reads this property.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._errorCode == -4 || this._errorCode == -6;
            }
        }
        public int ErrorCode
        {
            get
            {
                return this._errorCode;
            }
        }
        public CommunicationAdapterException(int errorCode)
        {
            this._errorCode = errorCode;
        }
        public CommunicationAdapterException(int errorCode, string message) : base(message)
        {
            this._errorCode = errorCode;
        }
        public CommunicationAdapterException(string message) : base(message)
        {
            this._errorCode = 0;
        }
        public CommunicationAdapterException()
        {
            this._errorCode = 0;
        }
    }
}
