using System;

namespace VelneVex.Tooling {
    internal class JaroWinkler {

        /**
         * Threshold above which the Winkler bonus is applied.
         */
        private static readonly double _WeightThreshold = 0.7;

        /// <summary>
        /// The longest common prefix that can earn the Winkler bonus.
        /// </summary>
        private static readonly int _NumChars = 4;

        /**
         * Computes the Jaro-Winkler distance between 2 strings.
         * The Jaro-Winkler distance metric is designed and best suited for
         * short string comparison.
         *
         * @param aString1 the first String to be compared
         * @param aString2 the second String to be compared
         * @return the Jaro-Winkler distance
         */
        public static double Distance(string aString1, string aString2) {
            // Gives 0 for identical strings and 1 for strings with no matching characters.
            return 1 - Proximity(aString1, aString2);
        }


        /**
         * Computes the proximity of two strings according to the Jaro-Winkler
         * metric. This is a normalized measure of the proximity of two strings.
         *
         * @param aString1 the first String to be compared
         * @param aString2 the second String to be compared
         * @return the Jaro-Winkler proximity
         * */
        public static double Proximity(string aString1, string aString2) {
            // Exit early if the first is empty.
            int aString1_length = aString1.Length;
            // When only the second string is empty, no matches are found, m stays 0 and the result
            // is 0.
            int aString2_length = aString2.Length;
            if (aString1_length == 0) {
                if (aString2_length == 0) return 1;
                else return 0.0;
            }

            int m = 0;

            // Maximum distance upto which matching is allowed
            int matchDistance = Math.Max(0, Math.Max(aString1_length, aString2_length) / 2 - 1);

            // Records of matched characters in both strings
            bool[] matched1 = new bool[aString1_length];
            bool[] matched2 = new bool[aString2_length];


            // Calculate matching characters
            for (int i = 0; i < aString1_length; i++) {
                // Starting and ending position
                int start = Math.Max(0, i - matchDistance);
                // The search window around i. For lengths 6 and 8, matchDistance is 3, so i = 0
                // searches j from 0 to 3.
                int end = Math.Min(i + matchDistance + 1, aString2_length);
                for (int j = start; j < end; j++) {
                    // Each character of the second string can match only once. The first free
                    // match found is used.
                    if (matched2[j])
                        continue;
                    if (aString1[i] != aString2[j])
                        continue; // If not matching
                    matched1[i] = true;
                    matched2[j] = true;
                    m++;
                    break;
                }
            }

            // Also guards the division by m below.
            if (m == 0)
                return 0.0;

            // Calculate character Transpositions
            double t = 0;

            int k = 0;

            for (int i = 0; i < aString1_length; i++) {
                if (!matched1[i])
                    continue;
                // Both strings have the same number of matched flags, so k always finds a matched
                // position and stays in range.
                while (!matched2[k])
                    k++;
                if (aString1[i] != aString2[k])
                    t += 1;
                k++;
            }
            // Each transposition is a swapped pair, which shows up as two out-of-order positions.
            // For MARTHA and MARHTA, m = 6 and t = 2, giving 1 transposition and a Jaro score of
            // (1 + 1 + 5/6) / 3 ≈ 0.944.
            int transpositions = (int) (t / 2);

            // Jaro distance
            double mdouble = m;
            double dw = (mdouble / aString1_length
                        + mdouble / aString2_length
                        + (m - transpositions) / mdouble) / 3;

            // Winkler
            if (dw <= _WeightThreshold) {
                // Scores at or below the threshold get no prefix bonus.
                return dw;
            }

            // Calculate common string prefix up to 4 chars
            int numChars = Math.Min(_NumChars, Math.Min(aString1.Length, aString2.Length));
            int comPrefix;
            for (comPrefix = 0; comPrefix < numChars; ++comPrefix) {
                if (aString1[comPrefix] != aString2[comPrefix]) {
                    break;
                }
            }

            if (comPrefix == 0.0)
                return dw;
            // Each shared prefix character closes a tenth of the remaining gap. For MARTHA and
            // MARHTA the prefix is 3, giving 0.944 + 0.3 × 0.056 ≈ 0.961.
            return dw + 0.1 * comPrefix * (1 - dw);
        }
    }
}
