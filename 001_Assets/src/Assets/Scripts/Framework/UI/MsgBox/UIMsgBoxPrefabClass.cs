using Assets.Plugins.Common;

namespace Assets.Scripts.Framework.UI.MsgBox
{
    /// <summary>
    /// 消息框界面：标题、内容、确定与取消按钮
    /// </summary>
    public class UIMsgBoxPrefabClass : UIPrefabClass
    {
        private const int TitleLabelIndex = 0;
        private const int ContentLabelIndex = 1;
        private const int LeftButtonIndex = 2;
        private const int RightButtonIndex = 3;

        private readonly uint _id;
        private readonly UIMsgBoxStyle _style;
        private readonly UIMsgBoxDelegate _callback;
        private readonly object _usrData;

        public UIMsgBoxPrefabClass(uint id, UIMsgBoxStyle style, UIMsgBoxDelegate callback, object usrData)
        {
            _id = id;
            _style = style;
            _callback = callback;
            _usrData = usrData;
        }

        public override string GetPath()
        {
            return "UIPrefab/Common/MsgBox";
        }

        protected override void OnResourceLoaded()
        {
            EventDelegate.Add(GetComponent<UIButton>(LeftButtonIndex).onClick, () => OnClick(UIMsgBoxClickIndex.Left));
            EventDelegate.Add(GetComponent<UIButton>(RightButtonIndex).onClick, () => OnClick(UIMsgBoxClickIndex.Right));
        }

        protected override void OnInitialize(object parameter)
        {
            string[] texts = (string[])parameter;
            GetComponent<UILabel>(TitleLabelIndex).text = texts[0];
            GetComponent<UILabel>(ContentLabelIndex).text = texts[1];
            SetButtonText(LeftButtonIndex, texts[2]);
            SetButtonText(RightButtonIndex, texts[3]);
            GetGameObject(RightButtonIndex).ExtSetActive(_style != UIMsgBoxStyle.JustConfirm);
        }

        private void SetButtonText(int index, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                GetGameObject(index).GetComponentInChildren<UILabel>().text = text;
            }
        }

        private void OnClick(UIMsgBoxClickIndex clickIndex)
        {
            if (_callback == null || _callback(_id, clickIndex, _usrData))
            {
                Dispose();
            }
        }
    }
}
