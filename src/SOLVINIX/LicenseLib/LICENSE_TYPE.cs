/*
 * Enumeration of license states; because it starts at 100, PERMANENT is 100 and UNKNOWN is 105.
 */
using System.Security.Cryptography;
using System.Management;

namespace SOLVINIX.LicenseLib
{
    public enum LICENSE_TYPE
    {
        LICENSE_TYPE_PERMANENT = 100,
        LICENSE_TYPE_TRIAL,
        LICENSE_TYPE_EXPIRED,
        LICENSE_TYPE_CORRUPTED,
        LICENSE_TYPE_MISSING,
        LICENSE_TYPE_UNKNOWN,
    }
}
