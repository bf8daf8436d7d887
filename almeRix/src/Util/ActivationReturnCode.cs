/*
 * Enumerates activation results. OK is pinned to zero, and later members count upward in order.
 */
using System.Security;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace almeRix.Util
{
    internal enum ActivationReturnCode { OK = 0 , LicenseCountStrictExceeded, LicenseCountMarginExceeded, NotPaid, Error  }       
        
        
}
