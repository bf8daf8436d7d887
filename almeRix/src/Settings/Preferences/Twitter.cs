/*
 * Twitter preferences: a list of saved accounts, each with a token pair and screen name, plus the
 * token pair and screen name of the active account. AddAccount replaces an existing entry with the
 * same screen name instead of adding a second one. ActivateAccount copies a saved account's tokens
 * into the Current fields and saves the preferences through App.Preferences. ConsumerKey and
 * ConsumerSecret are fixed strings excluded from serialization.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Xml.Serialization;

namespace almeRix.Settings.Preferences
{
    [ComVisible(false)]
    public class Twitter
    {
        /// <summary>
        /// Untyped list serialized as account elements; the methods below cast each item to
        /// Account.
        /// </summary>
        [XmlArray("Accounts")]
        [XmlArrayItem("account", typeof(Account))]
        public ArrayList Accounts;

        /// <summary>
        /// Set together with CurrentToken and CurrentTokenSecret by ActivateAccount; deleting an
        /// account does not clear them.
        /// </summary>
        private string loggedInScreenName;
        [XmlElement()]
        public string LoggedInScreenName { get => loggedInScreenName; set => loggedInScreenName = value; }

        private string currentToken;
        [XmlElement()]
        public string CurrentToken { get => currentToken; set => currentToken = value; }

        private string currentTokenSecret;
        [XmlElement()]
        public string CurrentTokenSecret { get => currentTokenSecret; set => currentTokenSecret = value; }


        public Twitter()
        {
            Accounts = new ArrayList();
        }

        [XmlIgnore()]
        public string ConsumerSecret
        {
            get
            {
                return "YOUR_CONSUMER_SECRET";
            }
        }

        [XmlIgnore()]
        public string ConsumerKey
        {
            get
            {
                return "YOUR_CONSUMER_KEY";
            }
        }

        internal void AddAccount(string token, string tokenSecret, string screenName)
        {

            // we can only add one account with the same screen name
            foreach (Account a in Accounts)
            {
                // The comparison is ordinal and case-sensitive.
                if (a.ScreenName == screenName)
                {
                    DeleteAccount(screenName);
                    // Leaving the foreach right after the removal matters, because continuing to
                    // enumerate an ArrayList after it has changed throws
                    // InvalidOperationException.
                    break;
                }
            }

            Account account = new Account();
            account.Token = token;
            account.TokenSecret = tokenSecret;
            account.ScreenName = screenName;

            // The new entry goes to the end of the list, so re-adding an existing account moves it
            // after the others.
            Accounts.Add(account);
        }

        /// <summary>
        /// Removes entries with the given screen name and wraps any failure in a new exception that
        /// keeps the original inside.
        /// </summary>
        public void DeleteAccount(string screenName)
        {
            try
            {
                for (int ctr = 0; ctr < Accounts.Count; ctr++)
                {
                    if (((Account)Accounts[ctr]).ScreenName == screenName)
                        Accounts.RemoveAt(ctr);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Could not delete account", ex);
            }
        }

        /// <summary>
        /// Null or empty names throw before the search; a name with no saved account leaves the
        /// current values untouched and saves nothing.
        /// </summary>
        public void ActivateAccount(string screenName)
        {
            if (string.IsNullOrEmpty(screenName))
                throw new ArgumentNullException("You must provide a screen name");

            foreach (Account account in Accounts)
            {
                if (account.ScreenName == screenName)
                {
                    LoggedInScreenName = screenName;
                    CurrentToken = account.Token;
                    CurrentTokenSecret = account.TokenSecret;
                    // Save runs inside the loop, once for each matching account.
                    App.Preferences.Save();
                }
            }
        }

        /// <summary>
        /// One saved login; ScreenName is the key that AddAccount, DeleteAccount and
        /// ActivateAccount match on.
        /// </summary>
        [ComVisible(false)]
        public class Account
        {
            private string token;
            [XmlElement("token")]
            public string Token { get => token; set => token = value; }

            private string tokenSecret;
            [XmlElement("tokenSecret")]
            public string TokenSecret { get => tokenSecret; set => tokenSecret = value; }

            private string screenName;
            [XmlElement("screenName")]
            public string ScreenName { get => screenName; set => screenName = value; }
        }
    }
}
