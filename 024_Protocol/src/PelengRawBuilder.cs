/*
 * Encodes a PelengPacket into the four-byte frame that PelengBuilder decodes. Byte 0 is the 0xFF
 * check byte, byte 1 holds channel and flags, and bytes 2 and 3 hold the azimuth with its flag
 * bits. Each part is built as a BitArray and packed by toByteArray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Protocol
{
    public static class PelengRawBuilder
    {

        public static byte[] toByteArray(BitArray bits)
        {
            List<byte> result = new List<byte>();
            // Returns null unless the bit count is a whole number of bytes. Bits are packed least
            // significant first, so bits 0 and 5 set give 1 + 32 = 33.
            if (bits.Length % 8 != 0)
            {
                return null;
            }
            for (int i = 0; i < (bits.Length / 8); i++)
            {
                byte packedByte = 0;
                byte bitIndex = 0;
                int mult = 1;
                while (bitIndex < 8)
                {
                    if (bits[i * 8 + bitIndex] == true)
                    {
                        packedByte += (byte)mult;
                    }
                    ++bitIndex;
                    mult *= 2;
                }
                result.Add(packedByte);
            }
            return result.ToArray();
        }

        public static byte[] BuildRaw(PelengPacket peleng)
        {
            byte[] pelengRaw = new byte[4];
            //initial
            pelengRaw[0] = 0xff;

            FirstPelengByteBuild(pelengRaw, peleng);
            PelengAzimuthBuild(pelengRaw, peleng);
            return pelengRaw;
        }

        private static void FirstPelengByteBuild(byte[] pelengRaw, PelengPacket peling)
        {
            BitArray bits = new BitArray(8);

            int channelNumber = peling.ChannelNumber;
            // Tests powers from 8 down to 1, so channel 5 sets bits 0 and 2. Values above 15
            // encode as 15 and negatives as 0; bit 4 stays clear.
            for (int i = 3; i >= 0; i--)
            {
                var comp = (int) Math.Pow(2, i);
                if (channelNumber >= comp)
                {
                    bits[i] = true;
                    channelNumber -= comp;
                }
            }

            bits[5] = peling.StartCommunicationSign;
            bits[6] = peling.ArpState;
            bits[7] = peling.ChannelState;
            pelengRaw[1] = toByteArray(bits)[0];
        }

        private static void PelengAzimuthBuild(byte[] pelengRaw, PelengPacket peleng)
        {
            BitArray bits = new BitArray(16);
            decimal Azimuth = (decimal) peleng.Azimuth;
            decimal mult = new decimal(204.8);
            // Bits 15, 14, 12 and 4 skip the halving, so bit 13 weighs 204.8 down to 0.1 at bit 0,
            // as in the decoder. Greedy subtraction rounds down to a tenth: 13.0 sets bits 8
            // (12.8) and 1 (0.2), giving bytes 0x02 and 0x01. Any value from 409.5 up sets every
            // weight bit.
            for (int i = 15; i >= 0; i--)
            {
                

                if (i == 4 || i == 12)
                {
                    bits[i] = false;
                    continue;
                }
                // Both flag bits copy the service flag and take no azimuth weight, as in the
                // decoder.
                if (i == 14 || i == 15)
                {
                    bits[i] = peleng.IsChannelServiceInfo;
                    continue;
                }

                if (Azimuth >= mult)
                {
                    Azimuth -= mult;
                    bits[i] = true;
                }
                
                mult /= 2;

            }
            var transformedBits = toByteArray(bits);
            pelengRaw[2] = transformedBits[0];
            pelengRaw[3] = transformedBits[1];

        }

    }
}
