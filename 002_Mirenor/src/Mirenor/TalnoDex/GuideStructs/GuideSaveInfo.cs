/*
 * JSON record of a queue's name, current step and completion flag.
 */
using UnityEngine;

namespace Mirenor.TalnoDex.GuideStructs
{
    [System.Serializable]
    public class GuideSaveInfo
    {
        public string name;
        public string curStepName;
        public bool isFinished;
    }
}
