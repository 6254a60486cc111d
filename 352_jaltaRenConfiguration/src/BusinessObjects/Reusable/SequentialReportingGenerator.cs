using System.Linq;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.Reusable
{
    /// <summary>
    /// Hands out the lowest free non-negative reporting number, e.g. with 0, 1 and 3 used it
    /// returns 2, and with 0, 1 and 2 used it returns 3.
    /// </summary>
    public class SequentialReportingGenerator  : IGeneratorStrategy<int>
    {
        public SequentialReportingGenerator(IGenerationTracker<int> generationTracker)
        {
            mGenerationTracker = generationTracker;
        }

        public int GetNext()
        {
            // The used list may hold duplicates; gaps are measured between neighbours in sorted
            // order.
            List<int> occupiedReportingList = mGenerationTracker.GetUsedList().Where(value => value >= mMinReportingNum).OrderBy(value => value).ToList();
            bool foundSpace = false;
            int retRep = mMinReportingNum;

            //if our minimum value is used then find a space if one exists
            if (occupiedReportingList.Any() && occupiedReportingList.First() == mMinReportingNum)
            {
                // Starting lastNum at -1 means the first item, which is the minimum, gives a
                // difference of 1 and is not treated as a gap.
                int firstNum = -1;
                int lastNum = -1;
                foreach (var rep in occupiedReportingList)
                {
                    firstNum = lastNum;
                    lastNum = rep;
                    if (lastNum - firstNum > 1)
                    {
                        firstNum++;
                        retRep = firstNum; 
                        foundSpace = true;
                        break;
                    }
                }

                //only the minimum value is occupied, so the next one is free
                if (firstNum == -1)
                {
                    retRep = ++lastNum; 
                }
                    //if we didn't find any instance where the first Num and the last num was different by more than one .. then we know the last num is free
                else if (!foundSpace)
                {
                    //set the gotten rep to one past the last (the max value) in this occupied list
                    retRep = occupiedReportingList.Last() + 1;
                }
            }
            else
            {
                //since zero isn't being used (or there's no occupied list) we set the retRep to zero
                retRep = 0;    
            }
            // The returned number is held as pending, so a second call before saving does not hand
            // out the same value.
            mGenerationTracker.AddPending(retRep);
            return retRep;
        }

        readonly IGenerationTracker<int> mGenerationTracker;
        const int mMinReportingNum = 0; 
    }
}
