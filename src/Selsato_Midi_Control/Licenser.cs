using System;
using Windows.Services.Store;

namespace Selsato_Midi_Control
{
    /// <summary>
    /// Asks the store's billing service whether the program is paid for or in its trial.
    /// </summary>
    public class Licenser
    {
        public static Licenser shared = new Licenser();

        public bool isLicensed()
        {
            StoreAppLicense license = this.license();
            return license.IsActive && !license.IsTrial;
        }

        public int trialDays()
        {
            StoreAppLicense license = this.license();
            if (!license.IsActive || !license.IsTrial) return 0;
            return Math.Max(0, (license.ExpirationDate - DateTimeOffset.Now).Days);
        }

        StoreAppLicense license()
        {
            return StoreContext.GetDefault().GetAppLicenseAsync().GetAwaiter().GetResult();
        }
    }
}
