/*
 * Uploads each flight through the manager's scheduled-RPL route call, passing commitAfterEvery and
 * returning its result.
 */
using ZENDALOR;

namespace MessageProcessingServer
{
    class SchedUploader : BaseUploader 
    {

        protected override bool insertUploader(Flight flight, bool commitAfterEvery = false)
        {
                return NHManager.UploadSchedRPLRoutecomp(flight, commitAfterEvery);
        }  
    }
}
