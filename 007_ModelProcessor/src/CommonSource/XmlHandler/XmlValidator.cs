using System.Xml;

namespace ModelProcessor.CommonSource.XmlHandler
{
    public static class XmlValidator
    {
        /// <summary>
        /// True when the text is a well-formed XML document.
        /// </summary>
        public static bool IsStringValidXml(string text)
        {
            try
            {
                new XmlDocument().LoadXml(text);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
