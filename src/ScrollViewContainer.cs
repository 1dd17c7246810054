using System.Collections.Generic;
using UnityEngine;

public class ScrollViewContainer : MonoBehaviour
{
        /// <summary>
        /// Shared across all instances; entries are added but never removed here, so destroyed
        /// views stay in the set.
        /// </summary>
        public static HashSet<UIScrollView> scrollViews = new HashSet<UIScrollView>();

        void Start()
        {
                var sv = GetComponent<UIScrollView>();
                if (sv != null)
                {
                        scrollViews.Add(sv);
                }
        }
}
