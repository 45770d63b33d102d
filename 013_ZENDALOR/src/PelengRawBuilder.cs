/*
 * Encodes a PelengPacket into the 4-byte form that PelengManager reads. Byte 0 is the 0xFF marker,
 * byte 1 holds the channel and status bits, and bytes 2 and 3 hold the azimuth and service flags.
 * BitArrays are filled bit by bit and packed with ToByteArray, where bit 0 is the least
 * significant.
 */
using System.Collections;
using System.Collections.Generic;
namespace ZENDALOR
{
    public static class PelengRawBuilder
    {
        #region Utils
        public static byte[] ToByteArray(BitArray bits)
        {
            List<byte> result = new List<byte>();
            // Returns null when the bit count is not a multiple of 8. Bit i*8+idx has weight 2^idx
            // in byte i.
            if (bits.Length % 8 != 0)
            {
                return null;
            }

            for (int i = 0; i < bits.Length / 8; i++)
            {
                byte val = 0;
                byte multi = 1;
                for (byte idx = 0; idx < 8; idx++, multi *= 2)
                {
                    if (bits[i * 8 + idx]) val += multi;
                }
                result.Add(val);
            }
            return result.ToArray();
        }
        #endregion

        #region BuildRaw
        public static byte[] BuildRaw(PelengPacket peleng)
        {
            byte[] pelengRaw = new byte[4];
            pelengRaw[0] = 0xFF;
            FirstPelengByteBuild(pelengRaw, peleng);
            PelengAzimuthBuild(pelengRaw, peleng);
            return pelengRaw;
        }

        static void FirstPelengByteBuild(byte[] pelengRaw, PelengPacket peleng)
        {
            var bits = new BitArray(8);

            int number = peleng.ChannelNumber;
            // Fills bits 3 down to 0 greedily, starting from weight 8, so channel 5 sets bits 2
            // and 0. Values above 15 end with all four bits set, and bit 4 stays clear.
            for (int i = 3, power = 8; i >= 0; i--, power /= 2)
            {
                if (number >= power)
                {
                    bits[i] = true;
                    number -= power;
                }
            }

            bits[5] = peleng.StartCommunicationSign;
            bits[6] = peleng.ArpState;
            bits[7] = peleng.ChannelState;
            // Example: channel 5 with ArpState and ChannelState true and StartCommunicationSign
            // false gives 5+64+128 = 197 (0xC5).
            pelengRaw[1] = ToByteArray(bits)[0];
        }

        static void PelengAzimuthBuild(byte[] pelengRaw, PelengPacket peleng)
        {
            var bits = new BitArray(16);
            decimal decAzimuth = (decimal)peleng.Azimuth;
            // Bits 13 to 0 carry weights from 204.8 down to 0.1, and the weight halves only on
            // value bits. Bits 12 and 4 stay clear, while bits 15 and 14 copy
            // IsChannelServiceInfo. Example: 90.0 sets bits 10, 9, 8 and 2, which gives bytes 0x04
            // and 0x07.
            decimal decPower = 204.8m;
            for (int i = bits.Length - 1; i >= 0; i--)
            {
                switch (i)
                {
                    case 4:
                    case 12:
                        bits[i] = false;
                        break;
                    case 14:
                    case 15:
                        bits[i] = peleng.IsChannelServiceInfo;
                        break;
                    default:
                        if (decAzimuth >= decPower)
                        {
                            decAzimuth -= decPower;
                            bits[i] = true;
                        }
                        decPower /= 2;
                        break;
                }
            }

            byte[] azRaw = ToByteArray(bits);
            pelengRaw[2] = azRaw[0];
            pelengRaw[3] = azRaw[1];
        }
        #endregion
    }
}
