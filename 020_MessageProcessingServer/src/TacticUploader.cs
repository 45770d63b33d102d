/*
 * Uploads each flight through the tactic route call with commit forced to true, ignoring
 * commitAfterEvery, and always reports success.
 */
using ZENDALOR;

namespace MessageProcessingServer
{
    class TacticUploader : BaseUploader
    {
        protected override bool insertUploader(Flight flight, bool commitAfterEvery = false)
        {
            NHManager.UploadRoutecompTacticFlight(flight, true);
            return true;
        }
    }
}
