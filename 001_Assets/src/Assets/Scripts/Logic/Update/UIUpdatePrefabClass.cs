/*
 * Drives the update-screen prefab: it fetches its labels, progress bar and containers by index
 * once the resource loads, and it exposes the IUpdateUI calls that show the version, messages and
 * download progress. The cached references are filled in OnResourceLoaded and cleared in
 * OnResourceUnLoaded. Only UpdatePercent checks them before use, so every other display call must
 * come between those two hooks. The progress bar's value is shared state: ShowMessage can reset it
 * to zero, the float SetProgress only raises it, and UpdatePercent turns it into the percentage
 * text.
 */
namespace Assets.Scripts.Logic.Update
{
    using Assets.Plugins.Common;
    using Assets.Scripts.Framework.UI;
    using System.Text;
    using UnityEngine;

    public class UIUpdatePrefabClass : UIPrefabClass, IUpdateUI
    {
        /// <summary> 版本Label的下标 </summary>
        private const int VersionsLabelIndex = 0;

        /// <summary> 进度条bar的下标 </summary>
        private const int BarProgressBarIndex = 1;

        /// <summary> 进度百分比值父容器的下标 </summary>
        private const int PercentTransformIndex = 2;

        /// <summary> 文字显示 </summary>
        private const int Condition_infoLabelIndex = 3;
        private const int UPdate_infoLabelIndex = 4;
        private const int NUMLabelIndex = 5;

        /// <summary> 静态引导子物体父容器的下标 </summary>
        private const int StaticTransformIndex = 6;

        /// <summary>
        /// Cached child components, valid only from OnResourceLoaded until OnResourceUnLoaded; the
        /// display methods use them directly.
        /// </summary>
        private UILabel _versionsLabel;
        private UIProgressBar _barProgressBar;
        private Transform _percentTransform;

        private UILabel _condition_infoLabel;
        private UILabel _uPdate_infoLabel;
        private UILabel _nUMLabel;


        private Transform _staticTransform;

        /// <summary> 用于算百分比的StringBuilder </summary>
        private StringBuilder _progresStringBuilder;

        #region ctor

        /// <summary>
        /// A single builder is kept for the object's life so that UpdatePercent can clear and reuse
        /// it each time instead of allocating new text buffers.
        /// </summary>
        public UIUpdatePrefabClass()
        {
            this._progresStringBuilder = new StringBuilder();
        }

        #endregion ctor

        #region PublicMethod (Override)

        public override string GetPath()
        {
            return "UIPrefab/Login/Base/Update";
        }

        protected override void OnResourceLoaded()
        {
            this._versionsLabel = this.GetComponent<UILabel>(UIUpdatePrefabClass.VersionsLabelIndex);
            this._barProgressBar = this.GetComponent<UIProgressBar>(UIUpdatePrefabClass.BarProgressBarIndex);
            this._percentTransform = this.GetTransform(UIUpdatePrefabClass.PercentTransformIndex);

            this._condition_infoLabel = this.GetComponent<UILabel>(UIUpdatePrefabClass.Condition_infoLabelIndex);
            this._uPdate_infoLabel = this.GetComponent<UILabel>(UIUpdatePrefabClass.UPdate_infoLabelIndex);
            this._nUMLabel = this.GetComponent<UILabel>(UIUpdatePrefabClass.NUMLabelIndex);


            this._staticTransform = this.GetTransform(UIUpdatePrefabClass.StaticTransformIndex);
        }

        /// <summary>
        /// Drops every cached reference so that the unloaded prefab's objects are not held; any
        /// display call made after this point would dereference null.
        /// </summary>
        protected override void OnResourceUnLoaded()
        {
            this._versionsLabel = null;
            this._barProgressBar = null;
            this._percentTransform = null;

            this._condition_infoLabel = null;
            this._uPdate_infoLabel = null;
            this._nUMLabel = null;

            this._staticTransform = null;
        }

        /// <summary>
        /// Dereferences _staticTransform, so it relies on OnResourceLoaded having run first; it
        /// also adds a line to the crash report so that a crash log shows the screen was
        /// initialised.
        /// </summary>
        protected override void OnInitialize(object parameter)
        {
            this._staticTransform.gameObject.ExtSetActive(true);

            ApolloReportor.AddCrashMessage("UIUpdatePrefabClass Init.");
        }

        #endregion PublicMethod (Override)

        #region PublicMethod (IUpdateUI)

        public void ShowProgressBar(bool isShow)
        {
            this._barProgressBar.gameObject.ExtSetActive(isShow);
        }
        /// <summary>
        /// If either version is null or empty, the label keeps its previous text rather than
        /// showing a half-filled string.
        /// </summary>
        public void UpdateVersion(string appVersion, string resVersion)
        {
            if (string.IsNullOrEmpty(appVersion) || string.IsNullOrEmpty(resVersion))
                return;
            this._versionsLabel.text = string.Format("app:{0}  res:{1}", appVersion, resVersion);
        }
        /// <summary>
        /// When resetProgress is true, the bar is set to 0 and the percent label to "0%", and the
        /// bottom-right label is shown only if this message will go there. The message then goes to
        /// the bottom-right label, which is forced visible, or to the condition label. With
        /// rightBottom false and resetProgress false, only the condition label changes.
        /// </summary>
        public void ShowMessage(string message, bool resetProgress = true, bool rightBottom = false)
        {
            if (resetProgress)
            {
                this._barProgressBar.value = 0;
                this.UpdatePercent();
                _uPdate_infoLabel.gameObject.ExtSetActive(rightBottom);
            }
            if (rightBottom)
            {
                _uPdate_infoLabel.text = message;
                _uPdate_infoLabel.gameObject.ExtSetActive(true);
            }
            else
            {
                _condition_infoLabel.text = message;
            }
        }
        /// <summary>
        /// Byte-based overload. It writes the bar directly, with no only-increase check, and fills
        /// both the size text and the percent text. A zero total is logged and ignored, so there is
        /// no division by zero. Example: now 5242880 and total 10485760 give progress 0.5,
        /// "5.00M/10.00M" and "50%".
        /// </summary>
        public void SetProgress(ulong now, ulong total)
        {
            if (total == 0)
            {
                Log.LogE("UIUpdatePrefabClass - SetProgress(): total is zero.");
                return;
            }

            var progress = now / (float)total;
            this._barProgressBar.value = progress;

            this._uPdate_infoLabel.text = string.Format("{0:f2}M/{1:f2}M", now / 1024f / 1024, total / 1024f / 1024);
            
            if (!this._uPdate_infoLabel.gameObject.activeSelf)
            {
                this._uPdate_infoLabel.gameObject.ExtSetActive(true);
            }


            // The cast truncates, while UpdatePercent rounds. So 0.996 shows "99%" here, but
            // "100%" through the float overload.
            this._nUMLabel.text = string.Format("{0}%", (int)(progress * 100));
            if (!this._nUMLabel.gameObject.activeSelf)
            {
                this._nUMLabel.gameObject.ExtSetActive(true);
            }
        }

        #endregion PublicMethod (IUpdateUI)

        #region PrivateMethod

        /// <summary>
        /// Ignores values at or below the current bar value, so the display never moves backwards.
        /// For example, 0.3 after 0.4 is dropped. Calling ShowMessage with resetProgress set puts
        /// the bar back to 0 so that it can rise again.
        /// </summary>
        public void SetProgress(float progress)
        {
            // 只有进度变多is请求更新 显示进度的值
            if (progress <= this._barProgressBar.value)
                return;

            this._barProgressBar.value = progress;

            this.UpdatePercent();
        }
        /// <summary>
        /// Toggles the whole prefab root, not just one child, which hides the labels and bar
        /// together.
        /// </summary>
        public void SetVisible(bool isVisible)
        {
            this.UIPrefabCpt.gameObject.ExtSetActive(isVisible);
        }

        private void UpdatePercent()
        {
            // Unity's object-to-bool test skips the update if either component is missing or
            // destroyed, so this can run safely after a reset without a prior load check.
            if (this._barProgressBar && this._nUMLabel)
            {
                // Clearing Length empties the reused builder; without it, each call would append
                // to the old percentage text.
                this._progresStringBuilder.Length = 0;

                var percent = Mathf.RoundToInt(this._barProgressBar.value * 100);
                this._nUMLabel.text = this._progresStringBuilder.AppendFormat("{0}%", percent).ToString();
            }
        }

        #endregion PrivateMethod
    }
}
