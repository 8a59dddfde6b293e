/*
 * Stores the web-service address and proxy options for a user and turns them into a WebProxy
 * through InitWebProxy. The proxy is built only when ProxyEnable is set; otherwise InitWebProxy
 * returns null and callers get no proxy object.
 */
using System;
using System.Net;

namespace PassportMU.Domain
{
    [Serializable]
    public class InternetSettings
    {
        /// <summary>
        /// Backing fields for the public properties below, which pass values through without
        /// checks.
        /// </summary>
        private bool _proxyenable;
        private string _webServiceURL;
        private string _proxyType;
        private string _proxyAddress;
        private string _proxyPort;
        private bool _defaultCredentials;
        private bool _proxyAuthentication;
        private string _proxyUserName;
        private string _proxyUserPassword;

        public bool ProxyEnable
        {
            get { return this._proxyenable; }
            set { this._proxyenable = value; }
        }
        public string WebServiceURL
        {
            get { return this._webServiceURL; }
            set { this._webServiceURL = value; }
        }

        public string ProxyType
        {
            get { return this._proxyType; }
            set { this._proxyType = value; }
        }
        public string ProxyAddress
        {
            get { return this._proxyAddress; }
            set { this._proxyAddress = value; }
        }
        public string ProxyPort
        {
            get { return this._proxyPort; }
            set { this._proxyPort = value; }
        }

        public bool DefaultCredentials
        {
            get { return this._defaultCredentials; }
            set { this._defaultCredentials = value; }
        }

        public bool ProxyAuthentication
        {
            get { return this._proxyAuthentication; }
            set { this._proxyAuthentication = value; }
        }
        public string ProxyUserName
        {
            get { return this._proxyUserName; }
            set { this._proxyUserName = value; }
        }
        public string ProxyUserPassword
        {
            get { return this._proxyUserPassword; }
            set { this._proxyUserPassword = value; }
        }

        /// <summary>
        /// The user name and password start as empty strings rather than null.
        /// </summary>
        public InternetSettings()
        {
            ProxyUserName = string.Empty;
            ProxyUserPassword = string.Empty;
        }

        /// <summary>
        /// Credentials come from the arguments, not from ProxyUserName and ProxyUserPassword, so
        /// the caller chooses what to pass.
        /// </summary>
        public WebProxy InitWebProxy(string proxyUserName, string proxyUserPassword)
        {
            NetworkCredential myNetworkCredential = new NetworkCredential(proxyUserName, proxyUserPassword);
            WebProxy proxyObject = null;
            if (ProxyEnable)
            {
                // Convert.ToInt32 turns a null port into 0 and throws FormatException on
                // non-numeric text such as "80a"; "8080" gives 8080.
                int proxyPortNumber = Convert.ToInt32(_proxyPort);
                proxyObject = new WebProxy(_proxyAddress, proxyPortNumber);
                // Requests to local addresses go directly instead of through the proxy.
                proxyObject.BypassProxyOnLocal = true;
                if (_defaultCredentials)
                {
                    // With DefaultCredentials set, the explicit credentials are cleared and the
                    // process's default credentials are used instead.
                    proxyObject.Credentials = null;
                    proxyObject.UseDefaultCredentials = true;
                }
                else
                {
                    proxyObject.Credentials = myNetworkCredential;
                }
            }
            return proxyObject;
        }
    }
}
