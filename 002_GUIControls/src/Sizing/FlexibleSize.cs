/*
 * Splits a number of pixels among several parts, each with a preferred size and optional minimum
 * and maximum, parsed from text into a PartialSize that is either absolute pixels or a fraction
 * written with '%'. CalcSize works in passes, marking parts final as their size is settled:
 * absolute preferences first, then parts held at their minimum, then a share of what is left for
 * the rest, and finally repeated handouts of leftover space until every part is final or none
 * remains. CalcMin, CalcPref and CalcMax turn one part's limits into pixels for a given space.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GUI_Controls.Sizing
{
    public class FlexibleSize
    {
        #region PartialSize class

        public class PartialSize
        {
            private SizeType i_Type;
            public SizeType Type
            {
                get { return i_Type; }
                set { i_Type = value; }
            }

            private double i_dblValue;
            public double Value
            {
                get { return i_dblValue; }
                set { i_dblValue = value; }
            }

            public PartialSize()
                : this(null)
            { }

            public PartialSize(string strValue)
            {
                parse(strValue);
            }

            public void parse(string strValue)
            {
                if (strValue != null)
                    strValue = strValue.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                // Null or blank text leaves Type and Value as they are.
                if (strValue != null && strValue.Trim().Length > 0)
                {
                    // '%' must follow at least one character to count, and Trim('%') strips it
                    // only from the ends. Example: "25%" becomes percentage 0.25.
                    Type = strValue.IndexOf('%') > 0 ? SizeType.percentage : SizeType.absolute;
                    Value = double.Parse(strValue.Trim().Trim('%'));
                    if (strValue.IndexOf('%') > 0) Value /= 100;
                }
                // Negative values and percentages over 100% are rejected; the part is reset to
                // absolute 0 before the exception, which propagates out of a constructor call.
                if (Value < 0 ||
                    ((Value > 1) && (Type == SizeType.percentage)))
                {
                    Value = 0;
                    Type = SizeType.absolute;
                    throw new ArgumentException("value must be positive integer, or double from 0-100 followed by '%'");
                }
            }
        }

        #endregion

        private PartialSize i_Pref;

        public PartialSize Pref
        {
            get { return i_Pref; }
            set { i_Pref = value; }
        }
        private PartialSize i_Max;

        public PartialSize Max
        {
            get { return i_Max; }
            set { i_Max = value; }
        }
        private PartialSize i_Min;

        public PartialSize Min
        {
            get { return i_Min; }
            set { i_Min = value; }
        }

        public FlexibleSize(string strMin, string strPref, string strMax)
        {
            this.SetAll(strMin, strPref, strMax);
        }

        public void SetAll(string strMin, string strPref, string strMax)
        {
            // A null argument leaves that limit unchanged, so in the constructor it stays null and
            // the Calc methods treat it as unbounded (Pref as 0).
            if (strMin != null) this.Min = new PartialSize(strMin);
            if (strPref != null) this.Pref = new PartialSize(strPref);
            if (strMax != null) this.Max = new PartialSize(strMax);
        }

        /// <summary>
        /// Returns one pixel size per entry, in list order. Every entry needs a non-null Pref,
        /// since the first pass reads its Type directly.
        /// </summary>
        public static int[] CalcSize(IList<FlexibleSize> listSizes, int availableSpace)
        {
            int iSpaceLeft;
            bool[] arrBlnIsFinal;
            int[] arrIntFinalSpace;

            iSpaceLeft = availableSpace;
            int iSizesLeft = listSizes.Count;
            arrBlnIsFinal = new bool[iSizesLeft];
            arrIntFinalSpace = new int[arrBlnIsFinal.Length];

            // first pass
            // off	+ size is an absolute pixel amount. 
            // on	+ Will set this size as final.
            //        + final space = size

            #region First pass
            {
                for (int i = 0; i < arrIntFinalSpace.Length; i++)
                {
                    if (listSizes[i].Pref.Type == SizeType.absolute)
                    {
                        arrIntFinalSpace[i] = listSizes[i].CalcPref(availableSpace);
                        iSpaceLeft -= arrIntFinalSpace[i];
                        iSizesLeft--;
                        arrBlnIsFinal[i] = true;
                    }
                }
            }
            #endregion

            int iNonAbsoluteLeft = iSpaceLeft;
            // second pass
            // off	+ size is a percentage
            //		+ size is not set as final
            // on	+ pref size is not allowed to go past limit (max or min, respectivly) 
            //		+ one of the limits is hit
            //			+ size is set as final
            //			- iSpaceLeft -= size
            //			- iSizesLeft--
            #region Second pass
            {
                for (int i = 0; i < arrIntFinalSpace.Length; i++)
                {
                    // CalcPref raises a percentage preference to at least the minimum unless the
                    // maximum is lower, so this picks entries held at their minimum and fixes them
                    // at that size.
                    if (!arrBlnIsFinal[i] &&
                        listSizes[i].CalcPref(iNonAbsoluteLeft) <= listSizes[i].CalcMin(iNonAbsoluteLeft))
                    {
                        arrIntFinalSpace[i] = listSizes[i].CalcPref(iNonAbsoluteLeft);
                        iSpaceLeft -= arrIntFinalSpace[i];
                        iSizesLeft--;
                        arrBlnIsFinal[i] = true;
                    }
                }
            }
            #endregion

            // All remaining entries take their share of this same snapshot, so one entry's size
            // doesn't shrink another's base.
            int iSpaceLeftSnapshot = iSpaceLeft;
            // third pass
            // off	+ size is not final
            // on 	+ size is set to percentage of available space
            //		- iSpaceLeft -= size
            #region Third pass
            {
                for (int i = 0; i < arrIntFinalSpace.Length; i++)
                {
                    if (!arrBlnIsFinal[i])
                    {
                        // Example: 100 px with "20", "50%", "50%": the first pass gives 20,
                        // leaving 80, and here each percentage entry gets 40, leaving nothing, so
                        // the loop below doesn't run.
                        arrIntFinalSpace[i] = listSizes[i].CalcPref(iSpaceLeftSnapshot);
                        iSpaceLeft -= arrIntFinalSpace[i];
                    }
                }
            }
            #endregion

            #region Fourth pass
            // off	+ there are no leftovers
            // on	+ takes percentages of the leftover space, taking no more space then allowed in its limits

            while (iSizesLeft > 0 && iSpaceLeft > 0)
            {
                // Leftover is recounted from the sum of all sizes each round, and every unfinished
                // entry in the round gets its Pref.Value share of that same leftover.
                iSpaceLeft = availableSpace;
                foreach (int i in arrIntFinalSpace)
                    iSpaceLeft -= i;
                for (int i = 0; i < arrIntFinalSpace.Length; i++)
                {
                    if (!arrBlnIsFinal[i])
                    {
                        int max, plus;
                        max = listSizes[i].CalcMax(iNonAbsoluteLeft);
                        plus = (int)(listSizes[i].Pref.Value * iSpaceLeft);
                        plus = Math.Min(arrIntFinalSpace[i] + plus, max) - arrIntFinalSpace[i];
                        arrIntFinalSpace[i] += plus;
                        // An entry is done once it reaches its maximum or its share rounds to
                        // nothing. Example: 100 px with "30%" and "30%" gives 30 each, then rounds
                        // add 12, 4, 2 and 1 to reach 49 each; with 2 px left each share is 0,
                        // which ends the loop.
                        if (arrIntFinalSpace[i] == max || plus <= 0)
                        {
                            arrBlnIsFinal[i] = true;
                            iSizesLeft--;
                        }
                    }
                }
            }
            #endregion
            iSpaceLeft = availableSpace;
            foreach (int i in arrIntFinalSpace)
                iSpaceLeft -= i;
            return arrIntFinalSpace;
        }

        public int CalcMax(int availableSpace)
        {
            // No maximum means int.MaxValue, so it never limits; a percentage maximum is
            // truncated, e.g. 0.25 of 90 gives 22.
            if (Max == null) return int.MaxValue;
            if (Max.Type == SizeType.absolute)
                return (int)Max.Value;
            return (int)(Max.Value * availableSpace);
        }
        public int CalcMin(int availableSpace)
        {
            if (Min == null) return int.MinValue;
            if (Min.Type == SizeType.absolute)
                return (int)Min.Value;
            return (int)(Min.Value * availableSpace);
        }
        public int CalcPref(int availableSpace)
        {
            if (Pref == null) return 0;
            if (Pref.Type == SizeType.absolute)
                return Math.Max(this.CalcMin(availableSpace), Math.Min(this.CalcMax(availableSpace), (int)Pref.Value));
            return (int)Math.Min(Math.Max(Pref.Value * availableSpace, CalcMin(availableSpace)), CalcMax(availableSpace));
        }

    }
}
