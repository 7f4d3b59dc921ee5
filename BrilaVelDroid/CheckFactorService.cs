/*
 * StartService sets the started flag, opens a new round, checks at once and starts a one-minute
 * repeating timer. Each tick first asks whether it still belongs to the running round.
 * CheckNewFactors asks the service, reads the reply as JSON, shows one toast per kind of new
 * factor, and only then tells the service the factors were seen. StopService only clears the flag;
 * the timer ends at its next tick.
 */
using System;
using BrilaVel.Interface;
using BrilaVel.Library;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;

namespace BrilaVel.Droid
{
    /// <summary>
    /// While started, asks the service for new factors at once and then every minute, and tells the seller
    /// when new order or product factors came.
    /// </summary>
    public class CheckFactorService : ICheckFactorService
    {
        private bool _isStarted;
        /// <summary>
        /// Counts the starts. Each timer keeps the round it was made in. Example: start (round 1),
        /// stop, start (round 2); the first timer sees 1 != 2 at its next tick and ends, instead of
        /// polling beside the second.
        /// </summary>
        private int _round;

        public void StartService()
        {
            // A second start keeps the poll that runs.
            if (_isStarted)
                return;
            _isStarted = true;
            var round = ++_round;

            CheckNewFactors();
            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {
                // Returning false ends the repeating Device.StartTimer callback.
                if (!_isStarted || round != _round)
                    return false;
                CheckNewFactors();
                return true;
            });
        }

        public void StopService()
        {
            _isStarted = false;
        }

        public bool IsStartService()
        {
            return _isStarted;
        }

        private async void CheckNewFactors()
        {
            var authorizeCall = AppUtility.GetAuthorizeCall();
            // With no signed-in seller there is nothing to ask, and the next tick tries again.
            if (authorizeCall == null)
                return;

            var result = await App.ServiceManager.CheckHasNewFactorsAsync(authorizeCall);
            if (result == null || !result.Status)
                return;

            // ReturnData is read back as JSON text.
            var hasNewFactors = AppUtility.Deserialize<HasNewFactorsDto>(result.ReturnData.ToString());
            if (!hasNewFactors.HasNewOrderFactors && !hasNewFactors.HasNewProductFactors)
                return;

            if (hasNewFactors.HasNewOrderFactors)
                AppUtility.Toast("سفارش جدید برای شما ثبت شده است");
            if (hasNewFactors.HasNewProductFactors)
                AppUtility.Toast("فاکتور محصول جدید برای شما ثبت شده است");

            // This is reached only when at least one flag was set, so a reply with neither flag is
            // never marked as seen.
            await App.ServiceManager.SeenNewFactorsAsync(authorizeCall);
        }
    }
}
