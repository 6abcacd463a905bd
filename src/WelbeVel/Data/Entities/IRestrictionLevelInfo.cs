/*
 * Counts items per restriction level (RestrictionLevelInfo).
 */
using System.Collections.Generic;

namespace WelbeVel.Data.Entities
{
    public interface IRestrictionLevelInfo
    {
        void Instantiation(List<Item> items);
    }
}
