/*
 * A named province and the districts listed under it.
 */
using System.Collections.Generic;

namespace Timer
{
    class Province2
    {
        public string Name;
        public List<District2> Districts = new List<District2>();
    }
}
