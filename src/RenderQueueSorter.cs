using System;
using UnityEngine;

public class RenderQueueSorter : MonoBehaviour {

    [Serializable]
    public class QueueGroup {
        public int queue = 0;
        public Material[] materials = new Material[0];
    }

    public QueueGroup[] queueGroups = new QueueGroup[0];
    public bool m_reset_editor_renderqueues = false;
	
    private static bool queuesSet = false;

    void Awake() {

#if UNITY_EDITOR
        if (m_reset_editor_renderqueues) {
            queuesSet = false;
        }
#endif

        if (!queuesSet) {

            foreach (QueueGroup queueGroup in queueGroups) {

                foreach (Material mat in queueGroup.materials) {
                    if (mat != null) {

                        mat.renderQueue = queueGroup.queue;

                    }
                }

            }

            queuesSet = true;
        }
    }

}
