/*
 * Proxy settings for XML serialization, where most getters first check Policies.ApplyPolicies and,
 * when it is true, return the matching Configuration.GroupPolicySettings value instead of the
 * stored field. Setters always write the field, so a value set while policy applies is kept but
 * hidden until policies stop applying. Because XmlSerializer reads through the getters, saving
 * while policies apply writes the policy values into the file. User name, password and domain have
 * no policy override.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
    [ComVisible(false)]
    public class ProxyServer
    {
        private bool bypassOnLocal;
        [XmlElement("proxyAuthenticationMode")]
        public string ProxyAuthenticationMode
        {
            get
            {
                // The policy check comes first, so the locally stored mode is ignored whenever
                // policies apply.
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.ProxyAuthenticationMode;
                return proxyAuthenticationMode;
            }
            set { proxyAuthenticationMode = value; }
        }

        private string proxyAuthenticationMode;
        /// <summary>
        /// Holds only the locally configured port; ProxyPort may report a different number taken
        /// from group policy.
        /// </summary>
        private int proxyPort;
        private string proxyServer;
        private bool useIESettings;
        private bool useProxy;

        [XmlElement("useProxy")]
        public bool UseProxy
        {
            get
            {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.ProxyEnabled;
                return useProxy;
            }
            set { useProxy = value; }
        }

        [XmlElement("bypassOnLocal")]
        public bool BypassOnLocal
        {
            get
            {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.ProxyBypassOnLocal;
                return bypassOnLocal;
            }
            set { bypassOnLocal = value; }
        }

        [XmlElement("useIESettings")]
        public bool UseIESettings
        {
            get
            {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.ProxyUseIeSettings;
                return useIESettings;
            }
            set { useIESettings = value; }
        }

        [XmlElement("proxyServerName")]
        public string ProxyServerName
        {
            get
            {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.ProxyServer;
                return proxyServer;
            }
            set { proxyServer = value; }
        }

        /// <summary>
        /// A port of zero is what a new instance reports when nothing was set and no policy
        /// applies.
        /// </summary>
        [XmlElement("proxyPort")]
        public int ProxyPort
        {
            get
            {
                if (Policies.ApplyPolicies)
                    return Configuration.GroupPolicySettings.ProxyPort;
                return proxyPort;
            }
            set { proxyPort = value; }
        }

        private string proxyUser;
        [XmlElement("proxyUser")]
        public string ProxyUser
        {
            // Not subject to policy; this always returns the locally stored value.
            get { return proxyUser; }
            set { proxyUser = value; }
        }

        private string proxyPwd;
        [XmlElement("proxyPwd")]
        public string ProxyPwd
        {
            get { return proxyPwd; }
            set { proxyPwd = value; }
        }

        private string proxyDomain;
        [XmlElement("proxyDomain")]
        public string ProxyDomain
        {
            get { return proxyDomain; }
            set { proxyDomain = value; }
        }

    }
}
