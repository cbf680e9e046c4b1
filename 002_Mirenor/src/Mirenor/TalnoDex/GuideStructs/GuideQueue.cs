/*
 * Tracks progress through an ordered list of guide steps built from config, with _curIndex
 * pointing at the step currently entered, or -1 before the first. DoStep and DoStepUGUI advance
 * only to the immediate next step and only once the current step allows it, or restart the current
 * step if it is repeatable. Save writes progress as JSON, one file per queue, and Load restores
 * the step and its completion flag.
 */
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;

namespace Mirenor.TalnoDex.GuideStructs
{
    /// <summary>
    /// 引导队列类
    /// </summary>
    public class GuideQueue
    {
        public GuideQueuesSD _queuesSd;
        /// <summary>
        /// -1 means no step has been entered; CurStep, LastStep and CurStepName throw while it is
        /// -1.
        /// </summary>
        private int _curIndex = -1;
        public List<GuideStep> steps = new List<GuideStep>();

        public GuideQueue(GuideQueuesSD conf)
        {
            _queuesSd = conf;
            for (int i = 0; i < conf.Steps.Count; i++)
            {
                // Steps keep the order of the ids in conf.Steps, each resolved through the
                // Guidesteps table.
                steps.Add(new GuideStep(HssdManager.Instance.Data.Guidesteps[conf.Steps[i]], this));
            }
        }

        /// <summary>
        /// 跳转指定到某一步 慎用
        /// </summary>
        public string CurStepName
        {
            get { return steps[_curIndex].name; }
            // An unknown name logs a warning and leaves the index unchanged.
            set
            {
                for (int i = 0; i < steps.Count; i++)
                {
                    if (steps[i].name == value)
                    {
                        _curIndex = i;
                        return;
                    }
                }
                Debug.LogWarning("set invailed step name " + value);
            }
        }

        public bool HaveLastStep
        {
            // True from the second step on, so LastStep is valid.
            get { return _curIndex > 0 && _curIndex < steps.Count; }
        }

        public GuideStep LastStep
        {
            get { return steps[_curIndex - 1]; }
        }

        public GuideStep CurStep
        {
            get { return steps[_curIndex]; }
            set
            {
                // Matches by step name rather than by reference.
                for (int i = 0; i < steps.Count; i++)
                {
                    if (steps[i].name == value.name)
                    {
                        _curIndex = i;
                        return;
                    }
                }
                Debug.LogWarning("set invailed step " + value.name);
            }
        }

        public bool HaveNextStep
        {
            get { return _curIndex + 1 < steps.Count; }
        }

        public GuideStep NextStep
        {
            get { return steps[_curIndex + 1]; }
        }

        public bool IsFinished
        {
            // A queue that has not started counts as finished, so IsGuilding stays false until the
            // first step is entered; after that it follows the current step's MoveNextAble.
            get { return _curIndex < 0 ? true : CurStep.MoveNextAble; }
        }

        public bool IsGuilding
        {
            get { return !IsFinished; }
        }

        /// <summary>
        /// 保存当前状态
        /// </summary>
        public void Save()
        {
            string path = ResPathsDefine.GuideSaveFilePath;
            if ( !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // For example, a queue named "Home" saves to GuideSaveFilePath + "guide_Home.info";
            // any existing file is deleted and then rewritten.
            path = path + "guide_" + _queuesSd.Name + ".info";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.WriteAllText(path, Serialize());
        }

        /// <summary>
        /// 读取状态
        /// </summary>
        public void Load()
        {
            string path = ResPathsDefine.GuideSaveFilePath;
            // A missing file leaves _curIndex at -1, so the queue starts from the beginning.
            path = path + "guide_" + _queuesSd.Name + ".info";
            if (File.Exists(path))
            {
                string data = File.ReadAllText(path);
                UnSerialize(data);
            }
        }

        /// <summary>
        /// 存档序列化
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            // Needs _curIndex >= 0 because CurStepName indexes steps; each Save call in this class
            // happens after a step has been entered.
            return JsonUtility.ToJson(new GuideSaveInfo
            {
                name = _queuesSd.Name,
                curStepName = CurStepName,
                isFinished = IsFinished,
            });
        }

        /// <summary>
        /// 存档反序列化
        /// </summary>
        /// <param name="data"></param>
        public void UnSerialize(string data)
        {
            GuideSaveInfo saveInfo = JsonUtility.FromJson<GuideSaveInfo>(data);
            // A save whose name belongs to another queue is ignored.
            if (saveInfo.name == _queuesSd.Name)
            {
                CurStepName = saveInfo.curStepName;
                // If the saved step name matches no step, the index stays where it was (-1 on
                // first load) and the flag is not restored.
                if (_curIndex>=0)
                {
                    CurStep.MoveNextAble = saveInfo.isFinished;
                }
            }
        }
        
        /// <summary>
        /// 强制重置当前步骤
        /// </summary>
        /// <param name="stepName"></param>
        public void ResetCurStep(string stepName)
        {
            // Applies only when the named step is current and is not the last step; that step is
            // exited, marked not movable and saved.
            if (_curIndex>=0 && HaveNextStep && CurStep.name == stepName)
            {
                CurStep.Exit();
                CurStep.MoveNextAble = false;
                Save();
            }
        }

        public bool DoStepUGUI(string stepName, RectTransform target, Canvas rootCanvas)
        {
            // Advances only to the immediate next step by name; a request naming any later step
            // returns false.
            if (HaveNextStep && NextStep.name == stepName)
            {
                // Blocks advancing while the current step has not set MoveNextAble.
                if (_curIndex >= 0 && !CurStep.MoveNextAble)
                {
                    return false;
                }
                if (_curIndex >= 0)
                {
                    CurStep.Exit();
                }

                _curIndex++;
                // Saves unless the step just left or the step just entered auto-advances. For
                // example, with A (auto) then B, entering B skips the save; entering the first
                // step saves unless that step is auto itself.
                if (!HaveLastStep || !LastStep.IsAutoNextStep)
                {
                    if (!CurStep.IsAutoNextStep)
                    {
                        Save();
                    }
                }
                // The same save rule runs again in the callback handed to Start.
                CurStep.Start(target, rootCanvas, () =>
                {
                    if (!HaveLastStep || !LastStep.IsAutoNextStep)
                    {
                        if (!CurStep.IsAutoNextStep)
                        {
                            Save();
                        }
                    }
                });
                return true;
            }
            else if(_curIndex>=0 && CurStep.name == stepName && CurStep.RepeatAble)
            {
                // Repeat branch: restarts the current repeatable step and clears MoveNextAble, so
                // the queue cannot advance until it is set again.
                CurStep.Exit();
                CurStep.MoveNextAble = false;
                CurStep.Start(target, rootCanvas, () =>
                {
                    if (!HaveLastStep || !LastStep.IsAutoNextStep)
                    {
                        if (!CurStep.IsAutoNextStep)
                        {
                            Save();
                        }
                    }
                });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same flow as DoStepUGUI, but with a FairyGUI component as the target.
        /// </summary>
        public bool DoStep(string stepName, GComponent target)
        {
            if (HaveNextStep && NextStep.name == stepName)
            {
                if (_curIndex >= 0 && !CurStep.MoveNextAble)
                {
                    return false;
                }
                if (_curIndex >= 0)
                {
                    CurStep.Exit();
                }

                _curIndex++;
                if (!HaveLastStep || !LastStep.IsAutoNextStep)
                {
                    if (!CurStep.IsAutoNextStep)
                    {
                        Save();
                    }
                }
                CurStep.Start(target, () =>
                {
                    if (!HaveLastStep || !LastStep.IsAutoNextStep)
                    {
                        if (!CurStep.IsAutoNextStep)
                        {
                            Save();
                        }
                    }
                });
                return true;
            }
            else if (_curIndex >= 0 && CurStep.name == stepName && CurStep.RepeatAble)
            {
                CurStep.Exit();
                CurStep.MoveNextAble = false;
                CurStep.Start(target, () =>
                {
                    if (!HaveLastStep || !LastStep.IsAutoNextStep)
                    {
                        if (!CurStep.IsAutoNextStep)
                        {
                            Save();
                        }
                    }
                });
                return true;
            }
            return false;
        }
    }
}
