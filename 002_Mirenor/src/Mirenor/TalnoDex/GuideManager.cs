/*
 * Holds one GuideQueue per guide queue config in HssdData, keyed by queue name, and routes step
 * requests to the matching queue. Init must run first: it creates the dictionary, builds each
 * queue and loads its saved progress, and before that the lookups dereference a null dictionary. A
 * queue name not in the dictionary makes each query return false.
 */
using System.Collections.Generic;
using FairyGUI;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.GuideStructs;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// 引导系统管理类
    /// </summary>
    public class GuideManager : SingletonComponent<GuideManager>
    {
        private Dictionary<string, GuideQueue> _queues;

        public void Init()
        {
            PerparGuideSystem();
        }

        private void PerparGuideSystem()
        {
            perparGuideStatus();
        }

        private void perparGuideStatus()
        {
            // Clearing lets Init be called again to rebuild every queue from config and its save
            // file.
            if (_queues == null) _queues = new Dictionary<string, GuideQueue>();
            _queues.Clear();
            HssdData hssdData = HssdManager.Instance.Data;
            foreach (var value in hssdData.Guidequeuess)
            {
                GuideQueue queue = new GuideQueue(value.Value);
                queue.Load();
                // Dictionary.Add throws if two configs share a Name.
                _queues.Add(value.Value.Name, queue);
            }
        }

        /// <summary>
        /// 是否正在引导
        /// </summary>
        /// <param name="QueueName"></param>
        /// <returns></returns>
        public bool IsGuideing(string QueueName)
        {
            if (_queues.ContainsKey(QueueName))
            {
                return _queues[QueueName].IsGuilding;
            }
            return false;
        }

        /// <summary>
        /// 开始触发引导步骤
        /// </summary>
        /// <param name="QueueName"></param>
        /// <param name="StepName"></param>
        public bool DoGuide(string QueueName, string StepName)
        {
            // Forwards with a null target.
            return DoGuide(QueueName, StepName, null);
        }

        /// <summary>
        /// 开始触发引导步骤
        /// </summary>
        /// <param name="QueueName"></param>
        /// <param name="StepName"></param>
        [LuaInterface.NoToLua]
        public bool DoGuide(string QueueName, string StepName, GComponent target)
        {
            if (_queues.ContainsKey(QueueName))
            {
                return _queues[QueueName].DoStep(StepName, target);
            }
            return false;
        }

        public bool DoGuideUGUI(string QueueName, string StepName, RectTransform target, Canvas rootCanvas)
        {
            if (_queues.ContainsKey(QueueName))
            {
                return _queues[QueueName].DoStepUGUI(StepName, target, rootCanvas);
            }
            return false;
        }

        public bool ResetCurStep(string QueueName, string StepName)
        {
            if (_queues.ContainsKey(QueueName))
            {
                // Returns true whenever the queue exists, even if the queue's own checks leave its
                // step unchanged.
                _queues[QueueName].ResetCurStep(StepName);
                return true;
            }
            return false;
        }
    }
}
