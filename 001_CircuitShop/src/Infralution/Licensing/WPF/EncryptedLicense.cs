using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using LicenseMessages;

namespace Infralution.Licensing.WPF
{
    /// <summary>
    /// Holds a product license represented as an encrypted string.
    /// </summary>
    [Serializable]
    public class EncryptedLicense : License, ISerializable
    {

        //*******************************************************************
        // Private Members
        //*******************************************************************
        private string _key;
        private int _serialNo;
        private string _productInfo;

        //*******************************************************************
        // Constructor
        //*******************************************************************/
        /// <summary>
        /// Construct a license with the given encrypted license string
        /// </summary>
        /// <param name="key">the license string</param>
        /// <param name="serialNo">the serial number of the license</param>
        /// <param name="productInfo">the product information</param>
        public EncryptedLicense(string key, int serialNo, string productInfo)
        {
            // The values are stored exactly as given, with no validation. A null key or product
            // info is accepted here and is returned unchanged by the properties.
            _key = key;
            _serialNo = serialNo;
            _productInfo = productInfo;
        }


        /// <summary>
        /// Construct the license from serialization data
        /// </summary>
        /// <param name="info">the information to deserialize</param>
        /// <param name="context">the streaming context</param>
        protected EncryptedLicense(SerializationInfo info, StreamingContext context)
        {
            // These three key names must stay identical to the ones written in GetObjectData
            // (pooled strings 3113, 3122 and 3141). If either side changes, licenses serialized
            // earlier can no longer be read back and GetString or GetInt32 will throw.
            _key = info.GetString(StringTable.ReadPooledString(3113));
            _serialNo = info.GetInt32(StringTable.ReadPooledString(3122));
            _productInfo = info.GetString(StringTable.ReadPooledString(3141));
        }

        //*******************************************************************
        // Public Properties
        //*******************************************************************

        /// <summary>
        /// Gets string which represents this license
        /// </summary>
        public override string LicenseKey
        {
            // This returns the encrypted form as it was supplied. Nothing in this class decrypts
            // or checks it.
            get { return _key; }
        }

        /// <summary>
        /// Gets the product information specified in the license
        /// </summary>
        public string ProductInfo
        {
            get { return _productInfo; }
        }

        /// <summary>
        /// Gets the serial number specified in the license
        /// </summary>
        public int SerialNo
        {
            get { return _serialNo; }
        }

        //*******************************************************************
        // Public Methods
        //*******************************************************************
        /// <summary>
        /// Dispose the license
        /// </summary>
        public sealed override void Dispose()
        {
            // Dispose is sealed so the public entry point stays fixed. Subclasses release their
            // own resources by overriding Dispose(bool), which is reached with disposing set to
            // true.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Get the serialization object data
        /// </summary>
        /// <param name="info">the serialization info</param>
        /// <param name="context">the context</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(StringTable.ReadPooledString(3113), _key);
            info.AddValue(StringTable.ReadPooledString(3122), _serialNo);
            info.AddValue(StringTable.ReadPooledString(3141), _productInfo);
        }

        /// <summary>
        /// The explicit interface member forwards to the protected virtual overload. Subclasses
        /// should override that overload and call the base version, so that the three base values
        /// are still written.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        //*******************************************************************
        // Protected Methods
        //*******************************************************************

        /// <summary>
        /// Dispose the license
        /// </summary>
        /// <param name="disposing">true if disposing managed objects</param>
        protected virtual void Dispose(bool disposing)
        {
            
        }

    }
}
