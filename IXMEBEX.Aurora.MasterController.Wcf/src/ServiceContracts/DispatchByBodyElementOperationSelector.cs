using System.Collections.Generic;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;


namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    // Here's the dispatcher class, which compares the Key values of its
    // DispatchDictionary to the qualified name of the body element in the
    // request message, and returns the Value associated with the correct key.
    // If it can't find a matching key, it returns null.
    class DispatchByBodyElementOperationSelector : IDispatchOperationSelector
    {
        private Dictionary<XmlQualifiedName, string> dispatchDictionary;
        public DispatchByBodyElementOperationSelector(Dictionary<XmlQualifiedName, string> dispatchDictionary)
        {
            this.dispatchDictionary = dispatchDictionary;
        }
        /// <summary>
        /// Reading the body consumes the original message, so a new one is built around the same
        /// reader for the operation to use.
        /// </summary>
        private System.ServiceModel.Channels.Message CreateMessageCopy(
            System.ServiceModel.Channels.Message message, XmlDictionaryReader body)
        {
            System.ServiceModel.Channels.Message messageCopy =
                System.ServiceModel.Channels.Message.CreateMessage(message.Version, (string)null, body);
            // Headers, the action among them, and properties are copied so that security and
            // addressing information stays with the message.
            messageCopy.Headers.CopyHeadersFrom(message);
            messageCopy.Properties.CopyProperties(message.Properties);
            return messageCopy;
        }

        #region IDispatchOperationSelector Members

        /// <summary>
        /// The message is replaced through ref before the lookup, even when no operation matches.
        /// </summary>
        public string SelectOperation(ref System.ServiceModel.Channels.Message message)
        {
            XmlDictionaryReader bodyReader = message.GetReaderAtBodyContents();
            XmlQualifiedName bodyQName = new XmlQualifiedName(bodyReader.LocalName, bodyReader.NamespaceURI);
            // The copy is built from the reader that is already on the body element, so nothing is
            // read twice.
            message = CreateMessageCopy(message, bodyReader);
            if (dispatchDictionary.ContainsKey(bodyQName))
            {
                return (dispatchDictionary[bodyQName]);
            }
            else
                return (null);
        }

        #endregion
    }
}
