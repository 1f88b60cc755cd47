/*
 * Maps a rank to its display color, either as a hex string with alpha or as a Unity Color. White
 * and any rank not listed share the same fallback.
 */
using UnityEngine;

namespace gameobjects
{
    public static class rank_color
    {
        /// <summary>
        /// The strings take the form #RRGGBBAA, and each ends in ff for full opacity.
        /// </summary>
        public static string get_rank_color_string_hexadecimal(ranks _rank)
        {
            switch (_rank)
            {
                case ranks.green:
                    return "#6cc96eff";
                case ranks.blue:
                    return "#859dc2ff";
                case ranks.pink:
                    return "#e19ab0ff";
                case ranks.gold:
                    return "#dcc674ff";
                case ranks.red:
                    return "#e48572ff";
                case ranks.white:
                default:
                    return "#d5dadaff";
            }
        }
        /// <summary>
        /// Builds the same colors as the hex strings: each two-digit pair is parsed in base 16 and
        /// divided by 255 into the range 0 to 1, so a pair such as "80" would give 128/255, about
        /// 0.502. The three-argument Color constructor sets alpha to 1, which matches the ff in the
        /// strings.
        /// </summary>
        public static Color get_rank_color(ranks _rank)
        {
            switch (_rank)
            {
                case ranks.green:
                    // float.Parse returns a float, so the division by 255 is done in floating
                    // point and does not truncate to 0.
                    return new Color(float.Parse(System.Convert.ToInt32("6c", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("c9", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("6e", 16).ToString()) / 255);
                case ranks.blue:
                    return new Color(float.Parse(System.Convert.ToInt32("85", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("9d", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("c2", 16).ToString()) / 255);
                case ranks.pink:
                    return new Color(float.Parse(System.Convert.ToInt32("e1", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("9a", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("b0", 16).ToString()) / 255);
                case ranks.gold:
                    return new Color(float.Parse(System.Convert.ToInt32("dc", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("c6", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("74", 16).ToString()) / 255);
                case ranks.red:
                    return new Color(float.Parse(System.Convert.ToInt32("e4", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("85", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("72", 16).ToString()) / 255);
                case ranks.white:
                default:
                    return new Color(float.Parse(System.Convert.ToInt32("d5", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("da", 16).ToString()) / 255, float.Parse(System.Convert.ToInt32("da", 16).ToString()) / 255);

            }
        }
    }
}
