/*
 * Enumeration of activation results; ACTIVATED is 0 and the rest count up, so
 * RUN_COUNT_NOT_INCREMENTED is 8.
 */
using System.Web.Services.Protocols;
using System.Management;

namespace SOLVINIX.LicenseLib
{
    public enum ACTIVATION_ERROR_CODES
    {
        ACTIVATED = 0,
        SERIAL_NOT_RECOGNISED,
        TRIAL_LICENSE_BUY,
        EXPIRED_LICENSE_BUY,
        TOO_MANY_VALIDATIONS,
        INVALID_SERIAL,
        NEED_MANUAL_VALIDATION,
        RUN_COUNT_INCREMENTED,
        RUN_COUNT_NOT_INCREMENTED,
    }
}
