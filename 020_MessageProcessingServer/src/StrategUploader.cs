/*
 * Uploader whose insert does nothing and always returns true.
 */
using ZENDALOR;

namespace MessageProcessingServer
{
    class StrategUploader : BaseUploader
    {

        protected override bool insertUploader(Flight flight, bool commitAfterEvery = false)
        {
            return true;
        }
    }
}
