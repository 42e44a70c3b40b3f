// Stand-in for the store's billing service (Windows.Services.Store), which is not on Linux. It
// always answers unpaid with no trial days; only a test's own call to SetPaidForTest changes that.
using System;
using System.Threading.Tasks;

namespace Windows.Services.Store
{
    public class StoreAppLicense
    {
        public bool IsActive { get; internal set; }
        public bool IsTrial { get; internal set; }
        public DateTimeOffset ExpirationDate { get; internal set; }
    }

    public class StoreContext
    {
        static readonly StoreContext defaultContext = new StoreContext();
        bool paid = false;

        public static StoreContext GetDefault()
        {
            return defaultContext;
        }

        public Task<StoreAppLicense> GetAppLicenseAsync()
        {
            return Task.FromResult(new StoreAppLicense { IsActive = paid, IsTrial = false, ExpirationDate = DateTimeOffset.MinValue });
        }

        /// <summary>
        /// For tests only: nothing in the program calls it.
        /// </summary>
        public static void SetPaidForTest(bool value)
        {
            defaultContext.paid = value;
        }
    }
}
