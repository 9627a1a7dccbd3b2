/*
 * Holds the seed GameObjects lying in one place on the board as an ordered list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace fenlaro.ayo.vo
{
    public class PhysicalWellVO
    {
        public List<GameObject> seeds = new List<GameObject>();

        /// <summary>
        /// A non-null list is used as is, so the caller and this well share it.
        /// </summary>
        public PhysicalWellVO(List<GameObject> seeds = null)
        {
            if (seeds != null)
                this.seeds = seeds;
        }

        /// <summary>
        /// Takes the first seeds items from the front and returns them; it throws if seeds is
        /// negative or larger than the list.
        /// </summary>
        public List<GameObject> RemoveRange(int seeds)
        {
            List<GameObject> removedList = this.seeds.GetRange(0, seeds);
            this.seeds.RemoveRange(0, seeds);
            return removedList;
        }
    }
}
