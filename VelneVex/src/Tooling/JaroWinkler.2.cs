using System;

namespace VelneVex.Tooling
{
    /// <summary>
    /// Jaro-Winkler Distance is a string edit distance that was developed in the area of record linkage (duplicate detection) (Winkler, 1990). 
    /// The metric is based on the Jaro Distance metric proposed in (Jaro, 1989). 
    /// It is designed and best suited for short strings such as person names, and to detect typos. 
    /// </summary>
    class JaroWinkler
    {

        /// <summary>
        /// The prefix boost applies only above 0.7 and counts at most 4 leading characters.
        /// </summary>
        private static readonly double _WeightThreshold = 0.7;
        private static readonly int _NumChars = 4;

        /** Returns the Jaro-Winkler distance of the specified strings. */
        public static double Distance(string aString1, string aString2)
        {
            return 1d - Proximity(aString1, aString2);
        }

        /**
     * A convenience method that computes the Jaro-Winkler proximity of two
     * strings. The Jaro-Winkler proximity is simply the inverse of the
     * Jaro-Winkler distance:
     * 
     * <code>1 - distance(...)</code>
     */
        public static double Proximity(string aString1, string aString2)
        {
            // A null argument throws. Two empty strings give 1, and one empty string gives 0.
            int i, j, l;
            int m = 0, n, k;
            var len1 = aString1.Length;
            var len2 = aString2.Length;

            if (len1 == 0)
                return len2 == 0 ? 1d : 0d;

            // Matches may lie up to half the longer length minus 1 apart. For example, lengths 6
            // and 4 give a range of 2.
            int searchRange = Math.Max(0, Math.Max(len1, len2) / 2 - 1);

            bool[] matched1 = new bool[len1];
            bool[] matched2 = new bool[len2];

            int numCommon = 0;
            for (i = 0; i < len1; ++i)
            {
                int start = Math.Max(0, i - searchRange);
                int end = Math.Min(i + searchRange + 1, len2);

                // Each character of the second string is matched at most once, taking the first
                // free match in the window.
                for (j = start; j < end; ++j)
                {
                    if (matched2[j])
                        continue;
                    if (aString1[i] != aString2[j])
                        continue;
                    matched1[i] = true;
                    matched2[j] = true;
                    ++numCommon;
                    break;
                }
            }

            if (numCommon == 0)
            {
                return 0d;
            }

            // Walks both matched sequences in order and counts the positions where they differ.
            // Half of that count is the number of transpositions.
            n = 0;
            k = 0;
            while (n < len1)
            {
                if (!matched1[n])
                {
                    ++n;
                    continue;
                }
                // This cannot run past the end, because both strings have the same number of
                // matched characters.
                while (!matched2[k])
                {
                    ++k;
                }
                if (aString1[n] != aString2[k])
                {
                    ++m;
                }
                ++k;
                ++n;
            }

            var numHalfTransposed = m >> 1;

            var numCommonD = (double)numCommon;
            // For example, MARTHA and MARHTA give 6 common and 1 transposition, so (1 + 1 + 5/6) /
            // 3 ≈ 0.944.
            var weight = (numCommonD / len1 + numCommonD / len2 + (numCommon-numHalfTransposed) / numCommonD) / 3d;

            if (weight <= _WeightThreshold)
            {
                return weight;
            }

            l = Math.Min(_NumChars, Math.Min(aString1.Length, aString2.Length));

            int numSame = 0;

            while (numSame < l && aString1[numSame] == aString2[numSame])
            {
                ++numSame;
            }

            if (numSame == 0)
            {
                return weight;
            }

            // The shared prefix pulls the weight toward 1. For example, MARTHA and MARHTA share 3
            // characters: 0.944 + 0.3 * 0.056 ≈ 0.961.
            return weight + 0.1 * numSame * (1.0 - weight);
        }
    }



}
