namespace Valnenix.Files
{
    public static class NationAlpha
    {
        // Indexed by NationNumeric 0x00-0x37; 0x00 is "no information"
        private static readonly string[] alpha = {
            "", "A", "AL", "AND", "ARM", "AZ", "B", "BG", "BIH", "BY", "CH", "CY", "CZ", "D", "DK", "E",
            "EST", "F", "FIN", "FL", "FR", "UK", "GE", "GR", "H", "HR", "I", "IRL", "IS", "KZ", "L", "LT",
            "LV", "M", "MC", "MD", "MK", "N", "NL", "P", "PL", "RO", "RSM", "RUS", "S", "SK", "SLO", "TM",
            "TR", "UA", "V", "YU", "MNE", "SRB", "UZ", "TJ"
        };

        /// <summary>
        /// The alpha code of a NationNumeric, "UNK" for a number with no nation
        /// </summary>
        public static string GetNationAlpha(byte nationNumeric)
        {
            if (nationNumeric < alpha.Length)
                return alpha[nationNumeric];
            switch (nationNumeric)
            {
                case 0xFD: return "EC";
                case 0xFE: return "EUR";
                case 0xFF: return "WLD";
                default: return "UNK";
            }
        }
    }
}
