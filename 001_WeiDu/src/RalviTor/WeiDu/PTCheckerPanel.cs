/*
 * Shows a multiplication gate: ResetFun picks two digits from 1 to 9 and shows the left factor and
 * the product. The player must tap the button for the right factor. Clicks and animations run
 * through mActionTaskList, where Update ticks each AnimationFunc once per frame until it returns
 * true. curAction holds the step to run when the current animation finishes. A correct tap runs
 * QuitAnimation, then destroys the panel and calls Show on the parent PTAssist. A wrong tap slides
 * the button back and, one second later, draws a new question.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace RalviTor.WeiDu
{
    public class PTCheckerPanel : MonoBehaviour
    {
        public delegate bool AnimationFunc();

        /// <summary>
        /// Answer states: clicks are accepted only in STATE_INIT, and ResetFun is what returns to
        /// it.
        /// </summary>
        private const byte STATE_INIT = 0;
        private const byte STATE_WRONG = 1;
        private const byte STATE_CORRECT = 2;
        [SerializeField]
        GameObject mContainerObj;

        [SerializeField]
        GameObject mButtonsObj;

        [SerializeField]
        GameObject mResultObj;

        [SerializeField]
        GameObject img6;

        [SerializeField]
        Text numLeft;

        [SerializeField]
        Transform numRight;

        [SerializeField]
        Text mNumResult1Text;

        [SerializeField]
        Text mNumResult2Text;

        [SerializeField]
        Transform mBGObj;

        [SerializeField]
        Image mOcclusionImage;

        /// <summary>
        /// Serialized, but ResetFun overwrites it with the right factor each round.
        /// </summary>
        [SerializeField]
        int correntAnswer;

        [SerializeField]
        Button[] buttons;

        [SerializeField]
        Button closeBtnInChecker;

        System.Action destroyCallback;

        private byte state = STATE_INIT;



        [SerializeField]
        Text mDesctiption;

        Vector3 curBackPos;

        List<AnimationFunc> mActionTaskList = new List<AnimationFunc>();


        /// <summary>
        /// Extra x shift (0 or 37) applied to the result group and to the target of the flying
        /// button when the product has one digit.
        /// </summary>
        private int mMoveDeviation = 0;

        /// <summary>
        /// Stays false until the intro animation ends and while a button is moving, so OnNumClick
        /// ignores taps then.
        /// </summary>
        bool isReady = false;

        int mCurClick = -1;
        Action curAction = null;

        float quitTimer = 0;


        public void AddDestroyCallBack(System.Action callback)
        {
			destroyCallback += callback;
        }

        void Awake()
        {
            // Child lookups by fixed path names overwrite the serialized references, so the prefab
            // hierarchy must keep these names.
            mContainerObj = transform.Find("Container").gameObject;
            mButtonsObj = mContainerObj.transform.Find("mask").Find("butts").gameObject;
            mResultObj = mContainerObj.transform.Find("mask").Find("result").gameObject;
            img6 = mResultObj.transform.Find("bg").Find("Image6").gameObject;
            numLeft = mResultObj.transform.Find("bg").Find("Image1").GetComponentInChildren<Text>();
            numRight = mResultObj.transform.Find("Num2");
            mNumResult1Text = mResultObj.transform.Find("bg").Find("Image5").GetComponentInChildren<Text>();
            mNumResult2Text = mResultObj.transform.Find("bg").Find("Image6").GetComponentInChildren<Text>();
            mBGObj = mResultObj.transform;
            mOcclusionImage = mContainerObj.transform.Find("Occlusion").GetComponent<Image>();

            buttons = new Button[9];
            for (int i = 1; i <= 9; i++)
            {
                // Button1 to Button9 map to indices 0 to 8, so the button at index i stands for
                // the digit i+1.
                buttons[i - 1] = mButtonsObj.transform.Find("Button" + i).GetComponent<Button>();
            }


            closeBtnInChecker = mContainerObj.transform.Find("ButtonClose").GetComponent<Button>();

            mDesctiption = this.mContainerObj.transform.Find("Description").GetComponent<Text>();
        }

        void Start()
        {

            for (int i = 0; i < buttons.Length; i++)
            {
                // Copies the loop value so each listener keeps its own digit instead of the final
                // value of i.
                int t = i + 1;
                buttons[i].onClick.AddListener(() => OnNumClick(t));

            }

            this.closeBtnInChecker.onClick.AddListener(() => this.OnCloseClick());
            ResetFun();
            // The intro task runs first; no clicks count until it completes.
            mActionTaskList.Add(DoContainerIntoAction);
        }

        public void SetDescription(string descriptionText)
        {
            // Finds the Text again before writing to it.
            mDesctiption = this.mContainerObj.transform.Find("Description").GetComponent<Text>();

            mDesctiption.text = descriptionText;
        }

        public void OnCloseClick()
        {

            GameObject.Destroy(this.gameObject);
        }

        public void ResetFun()
        {
            state = STATE_INIT;
            // Range with int bounds excludes the maximum, so both factors are 1 to 9.
            int numL = UnityEngine.Random.Range(1, 10);
            int numR = correntAnswer = UnityEngine.Random.Range(1, 10);
            int num = numL * numR;
            string result = num.ToString();
            // Example: 3×4=12 fills both digit slots and shows Image6; 2×3=6 hides Image6 and
            // shifts the result group 37 units right.
            if (result.Length > 1)
            {

                mMoveDeviation = 0;
                img6.gameObject.SetActive(true);
                mResultObj.transform.localPosition = Vector3.zero;
                mNumResult1Text.text = result.Substring(0, 1);
                mNumResult2Text.text = result.Substring(1, 1);
            }
            else
            {
                mNumResult1Text.text = result;
                img6.gameObject.SetActive(false);
                mMoveDeviation = 37;
                mResultObj.transform.localPosition = new Vector3(mMoveDeviation, 0, 0);
            }
            numLeft.text = numL.ToString();


        }

        void ShowAssistView()
        {
            // Runs after QuitAnimation ends. Destroy takes effect at frame end, so transform is
            // still usable for the parent lookup.
            curAction = () =>
            {
                Destroy(mContainerObj);
                Destroy(gameObject);
                transform.GetComponentInParent<PTAssist>().Show();
            };

            mActionTaskList.Add(QuitAnimation);

        }



        void OnNumClick(int index)
        {
            if (!this.isReady)
                return;
            // Blocks repeat taps until ResetFun sets STATE_INIT again, one second after a wrong
            // answer.
            if (state != STATE_INIT)
            {
                return;
            }




            this.mCurClick = index - 1;

            // Remembers the button's home position so NumMoveback can return it there.
            curBackPos = buttons[index - 1].transform.localPosition;

            curAction = () =>
            {
                if (index == correntAnswer)
                {

                    state = STATE_CORRECT;

                    Invoke("ShowAssistView", 0.3f);

                }
                else
                {
                    state = STATE_WRONG;


                    // For a wrong answer, curAction is swapped so NumMoveback triggers the reset,
                    // not this check again.
                    curAction = () =>
                    {
                        Invoke("ResetFun", 1);
                    };

                    mActionTaskList.Add(NumMoveback);


                }
            };

            mActionTaskList.Add(NumMovetoNumRight);
        }

        void Update()
        {
            // Walking backward lets finished tasks be removed in place. A task added during the
            // loop goes at the end and first runs next frame.
            for (int i = mActionTaskList.Count - 1; i >= 0; i--)
            {
                var item = mActionTaskList[i];
                if (item())
                {
                    mActionTaskList.RemoveAt(i);
                }

            }
        }

        void OnDestroy()
        {
            // Cancels a pending ResetFun or ShowAssistView so neither runs on a destroyed panel.
            base.CancelInvoke();
			if (destroyCallback != null)
			{
				destroyCallback();
			}
			
			destroyCallback = null;
        }

        bool DoContainerIntoAction()
        {
            Vector3 vec = mContainerObj.transform.localEulerAngles;
            // Moves 5×deltaTime of the remaining distance each frame, about 8% at 60 fps, so the
            // motion slows as it nears the target.
            mContainerObj.transform.localEulerAngles = Vector3.Lerp(vec, Vector3.zero, 1.0f * Time.deltaTime * 5.0f);

            Vector3 pos = mContainerObj.transform.localPosition;
            mContainerObj.transform.localPosition = Vector3.Lerp(pos, Vector3.zero, 1.0f * Time.deltaTime * 5.0f);

            // The occlusion starts fading only once the container is within 20 units vertically.
            if (mContainerObj.transform.localPosition.y <= 20.0f)
            {
                Color col = mOcclusionImage.color;

                mOcclusionImage.color = Color.Lerp(col, new Color(col.r, col.g, col.b, 0f), Time.deltaTime * 10.0f);
                if (mOcclusionImage.color.a < 0.01f)
                {
                    mOcclusionImage.gameObject.SetActive(false);
                    isReady = true;

                    return true;
                }

            }

            return false;

        }


        bool NumMovetoNumRight()
        {
            isReady = false;
            Transform tr = buttons[mCurClick].transform;
            Vector3 currentPos = tr.transform.localPosition;
            Vector3 desPos = numRight.localPosition + new Vector3(mMoveDeviation, 0, 0);

            tr.transform.localPosition = Vector3.Lerp(currentPos, desPos,
                                                      1.0f * Time.deltaTime * 10.0f);

            Vector3 value = tr.transform.localPosition - desPos;
            // Arrival is checked on x and y only, within 0.1 units; curAction then decides between
            // the correct and the wrong branch.
            if (Math.Abs(value.x) < 0.1f && Math.Abs(value.y) < 0.1f)
            {
                if (curAction != null)
                {
                    curAction();
                }

                return true;
            }

            return false;
        }

        bool NumMoveback()
        {
            isReady = false;
            Transform tr = buttons[mCurClick].transform;
            Vector3 currentPos = tr.transform.localPosition;

            tr.transform.localPosition = Vector3.Lerp(currentPos, curBackPos,
                                                      1.0f * Time.deltaTime * 10.0f);

            Vector3 value = tr.transform.localPosition - curBackPos;
            // Uses a looser 1-unit tolerance, then reopens input after queuing the one-second
            // reset.
            if (Math.Abs(value.x) < 1.0f && Math.Abs(value.y) < 1.0f)
            {
                if (curAction != null)
                {
                    curAction();
                    curAction = null;
                }

                isReady = true;
                return true;
            }

            return false;

        }

        bool QuitAnimation()
        {

            quitTimer += Time.deltaTime;

            float behindValue = Time.deltaTime * 2.0f;
            // Slides the result and buttons left at 400 units per second (deltaTime×2×200).
            mResultObj.transform.localPosition -= new Vector3(behindValue * 200.0f, 0, 0);

            mButtonsObj.transform.localPosition -= new Vector3(behindValue * 200.0f, 0, 0);

            mOcclusionImage.color += new Color(0, 0, 0, behindValue);

            // After 0.5 s the finish action destroys the panel, so the task returns true only
            // once.
            if (quitTimer >= 0.5f)
            {

                if (curAction != null)
                {
                    curAction();
                    curAction = null;
                }

                quitTimer = 0;


                return true;
            }

            return false;
        }


    }
}
