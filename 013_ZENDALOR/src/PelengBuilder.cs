/*
 * Turns a four-byte bearing packet into a PelengPacket. The array is checked first; byte 1 then
 * gives the channel number and three flags, and bytes 2 and 3 give the azimuth and the service
 * flag. Any failed check throws a plain Exception, so callers get either a fully parsed packet or
 * none.
 */
using System;
using System.Collections;

namespace ZENDALOR
{
    public static class PelengBuilder
    {
        public static PelengPacket Build(byte[] pelengRaw)
        {
            PelengPacket peleng = new PelengPacket();

            // Runs before both parsers, so indexes 1 to 3 exist and byte 0 is 255 when they read
            // them.
            PelengValidationCheck(pelengRaw);

            FirstPelengByteParse(pelengRaw, peleng);

            PelengCodeParse(pelengRaw, peleng);

            return peleng;
        }

        private static void PelengCodeParse(byte[] pelengRaw, PelengPacket peleng)
        {
            // BitArray numbers bits least significant first, so bits 0–7 come from byte 2 and bits
            // 8–15 from byte 3.
            BitArray bitArray = new BitArray(new byte[] { pelengRaw[2], pelengRaw[3] });

            decimal azimuth = 0;
            decimal azimuthStep = 0.1M;

            // Bits 4 and 12 must be clear, and bits 14 and 15 carry the service flag. The other
            // twelve bits weigh 0.1, 0.2, 0.4 and so on up to 204.8, because the step doubles only
            // on counted bits. Example: byte 2 = 0x21 and byte 3 = 0x01 give 0.1 + 1.6 + 12.8 =
            // 14.5.
            for (int i = 0; i < bitArray.Length; ++ i )
            {
                if (i == 4 || i == 12)
                {
                    if (bitArray[i] == true)
                        throw new Exception("Wrong Code format");
                    continue;
                }

                if (i == 14 || i == 15)
                {
                    // Bits 14 and 15 both set mark a service packet. They do not add to the
                    // azimuth.
                    if (bitArray[14] && bitArray[15])
                        peleng.IsChannelServiceInfo = true;
                    continue;
                }

                if (bitArray[i] == true)
                {
                    azimuth += azimuthStep;
                }
                azimuthStep *= 2;
            }

            peleng.Azimuth = (double)azimuth;
        }

        private static void PelengValidationCheck(byte[] pelengRaw)
        {
            if (pelengRaw == null)
            {
                throw new Exception("No Peleng Data");
            }
            if(pelengRaw.Length != 4)
            {
                throw new Exception("Incorrect Peling Length");
            }

            byte validationByte = pelengRaw[0];
            if(validationByte != (byte)255)
            {
                throw new Exception("Wrong check byte");
            }
        }

        private static void FirstPelengByteParse(byte[] pelengRaw, PelengPacket peleng)
        {
            // Bits 0 to 3 give a channel number from 0 to 15. Bit 4 is not read, and bits 5, 6 and
            // 7 go to the three flags. Example: 0x85 sets bits 0, 2 and 7, giving channel 5 and
            // ChannelState true.
            BitArray tmArray = new BitArray (new byte[]{pelengRaw[1]});

            int chanalNumber = 0; // max 15
            int power = 0;
            int rate = 1;

            // chanal number;
            while (power < 4)
            {
                if (tmArray[power] == true)
                {
                    chanalNumber += rate;
                }
                ++power;
                rate *= 2;
            }
            peleng.ChannelNumber = chanalNumber;
            
            // start communication sign
            peleng.StartCommunicationSign = tmArray[5];
            
            // ARM state
            peleng.ArpState = tmArray[6];
            
            // channel state
            peleng.ChannelState = tmArray[7];
        }
    }
}
