/*
 * Holds two sets of data keyed by a number from 0 to 9: a static jagged byte table and a method
 * that returns an image resource for that number. Nothing in the shown code links the two, so
 * callers use the same number to index either one. The method falls back to a default image for
 * any other number, while indexing the table outside 0 to 9 throws IndexOutOfRangeException.
 */
using System.Drawing;

namespace JalmeRia
{
    class Grafik
    {
        /// <summary>
        /// Each of the ten entries is an array of rows, and every row holds six bytes. Entries have
        /// two, three or four rows (entry 2 has four), so code that walks an entry must use its
        /// Length and not a fixed count. The field is public and not readonly, so any caller can
        /// replace or change entries.
        /// </summary>
        public static byte[][][] grafiken = 
        {
            new byte[][] // 0
            {
                new byte[]{0,8,24,24,24,24},
                new byte[]{24,60,126,254,154,152},
                new byte[]{24,24,24,48,112,0},
            },

            new byte[][] // 1
            {
                new byte[]{0,0,112,248,252,252},
                new byte[]{126,252,252,248,112,0},
            },

            new byte[][] // 2
            {
                new byte[]{0,8,8,12,28,46},
                new byte[]{122,110,234,110,42,46},
                new byte[]{42,46,42,110,234,238},
                new byte[]{170,46,26,14,4,0},
            },

            new byte[][] // 3
            {
                new byte[]{0,28,60,94,158,252},
                new byte[]{156,156,252,156,156,156},
                new byte[]{252,158,158,156,124,0},
            },

            new byte[][] // 4
            {
                new byte[]{0,4,12,14,14,12},
                new byte[]{24,48,96,254,240,0},
            },

            new byte[][] // 5
            {
                new byte[]{0,0,12,28,30,30},
                new byte[]{60,92,156,252,156,156},
                new byte[]{156,254,94,60,24,0},
            },

            new byte[][] // 6
            {
                new byte[]{0,28,162,162,226,220},
                new byte[]{96,80,72,80,96,64},
                new byte[]{92,226,162,162,28,0},
            },

            new byte[][] // 7
            {
                new byte[]{0,96,230,206,254,250},
                new byte[]{250,254,206,230,96,0},
            },
            
            new byte[][] // 8
            {
                new byte[]{0,0,28,98,162,162},
                new byte[]{28,8,8,28,34,34},
                new byte[]{34,28,16,32,192,0},
            },

            new byte[][] // 9
            {
                new byte[]{0,0,4,18,62,124},
                new byte[]{144,144,124,62,2,0},
            },
        };


        /// <summary>
        /// Maps a number straight to one of the project's image resources through the switch, with
        /// no computation. For example, grafik(3) returns _3_Omnibus.
        /// </summary>
        public static Image grafik(int no)
        {
            switch (no)
            {
                // 0
                case 0:
                    return Properties.Resources._0_Flugzeug;

                // 1
                case 1:
                    return Properties.Resources._1_Herz;

                // 2
                case 2:
                    return Properties.Resources._2_Schiff;

                // 3
                case 3:
                    return Properties.Resources._3_Omnibus;

                // 4
                case 4:
                    return Properties.Resources._4_Schuh;

                // 5
                case 5:
                    return Properties.Resources._5_PKW;

                // 6
                case 6:
                    return Properties.Resources._6_Fahrrad;

                // 7
                case 7:
                    return Properties.Resources._7_Telefon;

                // 8
                case 8:
                    return Properties.Resources._8_Brille;

                // 9
                case 9:
                    return Properties.Resources._9_Apotheke;

                // Catches every number outside 0 to 9, negatives included. Both grafik(-1) and
                // grafik(10) return the rot resource instead of throwing.
                default:
                    return Properties.Resources.rot;
            }
        }
    }
}
