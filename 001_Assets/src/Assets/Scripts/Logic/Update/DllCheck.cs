/*
 * Moves replacement assemblies found in the extracted package into the cache and, if any were
 * found, asks the user to restart the app. Start first logs the load outcome reported by the
 * native mono exports, then runs Check. If Check found a file, the flow stays unfinished and a
 * confirm box leads to a restart; otherwise isDone is set at once.
 */
namespace Assets.Scripts.Logic.Update
{
    using System.Runtime.InteropServices;
    using Assets.Plugins.Common;
    using Assets.Scripts.Framework.UI;
    using Assets.Scripts.Framework.UI.MsgBox;

    public class DllCheck : FlowBase
    {
        public DllCheck()
        {
        }

        public override void Start(ILaunchUI launchUI, IUpdateUI updateUI)
        {
            Monitor();
            // isDone is left false on the restart path, so the flow does not advance while the
            // prompt is shown.
            if (Check())
            {
                Restart();
            }
            else
            {
                isDone = true;
            }
        }

        private bool Check()
        {
            bool result = false;
            // Both files are handled independently, and result turns true as soon as either
            // exists; a failed replacement is only logged, so the restart prompt still appears.
            if (FileManager.IsExistInExtraFolder("PkgBase/Dll/Assembly-CSharp-firstpass.dll"))
            {
                result = true;
                if (!ReplaceDll("Assembly-CSharp-firstpass.dll"))
                {
                    Log.LogE("DllCheck - Check(): replace dll Assembly-CSharp-firstpass.dll failed.");
                }
            }

            if (FileManager.IsExistInExtraFolder("PkgBase/Dll/Assembly-CSharp.dll"))
            {
                result = true;
                if (!ReplaceDll("Assembly-CSharp.dll"))
                {
                    Log.LogE("DllCheck - Check(): replace dll Assembly-CSharp.dll failed.");
                }
            }

            return result;
        }

        [DllImport("mono", EntryPoint = "mono_hasUpdatableAssembly")]
        private static extern int mono_hasUpdatableAssembly();

        [DllImport("mono", EntryPoint = "mono_loadUpdatableAssembly_hasError")]
        private static extern bool mono_loadUpdatableAssembly_hasError();

        [DllImport("mono", EntryPoint = "mono_loadUpdatableAssembly_errorCode")]
        private static extern int mono_loadUpdatableAssembly_errorCode();

        private bool ReplaceDll(string name)
        {
            string path = FileManager.CombinePaths(new string[] { FileManager.GetIFSExtractPath(), "PkgBase/Dll", name });
            string dest = FileManager.CombinePaths(new string[] { FileManager.GetCachePath(), "Dll", name });
            // The && short-circuits, so the extracted source is deleted only after the copy, with
            // overwrite, has succeeded; the result is false if either step fails.
            return FileManager.CopyFile(path, dest, true) && FileManager.DeleteFile(path);
        }

        private void Restart()
        {
            Singleton<UICommonService>.GetInstance().ShowMsgBox(string.Empty, Localize.GetString("UpdateNeedRestart"), UIMsgBoxStyle.JustConfirm, new UIMsgBoxDelegate(OnMsgbox), null, null, null, false);
        }

        private bool OnMsgbox(uint msgBoxId, UIMsgBoxClickIndex clickIndex, object usrData)
        {
            // Only the Left button restarts, and the callback returns true for any click.
            if (clickIndex == UIMsgBoxClickIndex.Left)
            {
                Log.LogD("DllCheck - OnMsgbox(): will restart");
                NativeHelper.Restart();
            }

            return true;
        }

        private void Monitor()
        {
            int loadedCount = mono_hasUpdatableAssembly();
            // A zero count returns before the error query, so the error state is read only when
            // the native side reports loaded assemblies.
            if (loadedCount == 0)
            {
                return;
            }

            Log.LogD("DllCheck - Monitor(): loaded {0} dll(s).", new object[] { loadedCount });
            if (mono_loadUpdatableAssembly_hasError())
            {
                int errorCode = mono_loadUpdatableAssembly_errorCode();
                Log.LogE("DllCheck - Monitor(): load dll failed, code:{0}", new object[] { errorCode });
            }
        }
    }
}
