/*
 * Decodes a four-byte frame into a PelengPacket. Build creates the packet, which stamps the
 * current time, then validates the frame. It then reads the channel fields from byte 1 and the
 * azimuth from bytes 2 and 3. Any rejection is thrown as an exception.
 */
using System;
using System.Collections;

namespace Protocol
{
    public static class PelengBuilder
    {
        public static PelengPacket Build(byte[] pelengRaw)
        {
            PelengPacket peling = new PelengPacket();
            PelengValidationCheck(pelengRaw);
            FirstPelengByteParse(pelengRaw, peling);
            PelengCodeParse(pelengRaw, peling);
            return peling;
        }

        private static void PelengCodeParse(byte[] pelengRaw, PelengPacket peleng)
        {
            // BitArray numbers bits least significant first, so bits 0-7 come from byte 2 and bits
            // 8-15 from byte 3.
            byte[] raw = new[] { pelengRaw[2], pelengRaw[3] };
            BitArray bits = new BitArray(raw);
            decimal azimut = 0;
            decimal mult = new decimal(0.1);
            // The multiplier doubles at every bit except 4 and 12, so bit 0 weighs 0.1 and bit 13
            // weighs 204.8, for a maximum of 409.5. For example, bits 1 and 8 give 0.2 + 12.8 =
            // 13.0.
            for (int i = 0; i < bits.Length; i++)
            {
                // Bits 4 and 12 carry no weight; a set one rejects the frame.
                if (i == 4 || i == 12)
                {
                    if (!bits[i])
                        continue;
                    throw new Exception("Wrong Code format");
                }

                if (i == 14 || i == 15)
                {
                    // Bits 14 and 15 mark service info only when both are set; they do not add
                    // to the azimuth.
                    if (bits[14] && bits[15])
                    {
                        peleng.IsChannelServiceInfo = true;
                    }
                    mult *= 2;
                    continue;
                }

                if (bits[i])
                    azimut += mult;
                mult *= 2;
            }

            peleng.Azimuth = (double) azimut;
        }

        private static void PelengValidationCheck(byte[] pelengRaw)
        {
            if (pelengRaw == null)
                throw new Exception("No Peleng Data");
            // Arrays shorter than four bytes are not caught here; they throw
            // IndexOutOfRangeException when a missing byte is indexed.
            if (pelengRaw.Length > 4)
                throw new Exception("Incorrect Peling Length");
            byte checkByte = pelengRaw[0];
            if (checkByte != 0xff)
                throw new Exception("Wrong check byte");
        }

        private static void FirstPelengByteParse(byte[] pelengRaw, PelengPacket peling)
        {
            BitArray bits = new BitArray(new byte[]{ pelengRaw[1] });

            int chnN = 0;
            //i^2
            int pow = 1;
            // Bits 0-3 form a channel number from 0 to 15. For example, 0xA3 sets bits 0, 1, 5 and
            // 7, giving channel 3 with the start sign and channel state set. Bit 4 is not read.
            for (int i = 0; i < 4; i++)
            {
                if (bits[i])
                    chnN += pow;
                pow *= 2;
            }

            peling.ChannelNumber = chnN;

            peling.StartCommunicationSign = bits[5];
            peling.ArpState = bits[6];
            peling.ChannelState = bits[7];

        }

   }
}
