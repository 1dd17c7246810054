using System.Collections.Generic;
using UnityEngine;

public class ScrollViewContainer : MonoBehaviour
{
        /// <summary>
        /// Shared across all instances; a view leaves the set when its container is destroyed.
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

        void OnDestroy()
        {
                scrollViews.Remove(GetComponent<UIScrollView>());
        }
}
