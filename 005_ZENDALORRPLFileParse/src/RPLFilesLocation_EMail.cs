/*
 * Holds no state or behaviour; its only constructor does nothing.
 */
namespace ZENDALOR.RPLFileParse
{
    public class RPLFilesLocation_EMail
    {


        public RPLFilesLocation_EMail()
        {
            ;
        }
    }
}
