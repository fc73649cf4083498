/*
 * Enumerations for the trial kind, valued 200 and 201, and the license file location.
 */
namespace SOLVINIX.LicenseLib
{
    public enum TRIAL_TYPE
    {
        TRIAL_TYPE_TIME = 200,
        TRIAL_TYPE_RUNS = 201,
    }
    public enum PathToLicense
    {
        UserData,
        EXEFolder,
        ProgramData,
    }
}
