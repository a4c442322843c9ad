/*
 * Reads a key=value control file from the persistent data path to switch the Apollo server
 * environment and optionally skip update, and writes a result file when update finishes, but only
 * if that switch succeeded. StartCheat must run first: it resets all state, and IsCheating, IsSkip
 * and Finished all depend on what it parsed. DownloadSize stores the size later reported in KB.
 * Without the input file all flags stay off and Finished writes nothing.
 */
using System;
using System.IO;
using UnityEngine;
using Assets.Plugins.Common;

namespace Assets.Scripts.Logic.Update
{
    /// <summary>
    /// 自动化测试逻辑。
    /// 
    /// 测试脚本可以通过在持久目录生成8bADF00D（game magic number)文件进行自动化更新测试。
    /// 8bADF00D文件包括cheating(key:apollo value:ApolloServerType名称，切换Apollo环境）、skip（key:skip value:false/true, true跳过更新环节，进行下一环节）
    /// 
    /// 自动化过程将会在已有更新完成之后生成8G00DF00D(game goods number)文件，该文件包括结果，大小，动态库版本，资源版本。
    /// </summary>
    public static class UpdateAutoTesting
    {
        /// <summary>
        /// Both paths are built from Application.persistentDataPath by the static initializer.
        /// </summary>
        private static string MAGIC_FILE
            = Application.persistentDataPath + "/8BADF00D";

        private static string MAGIC_OUTPUT_FILE
            = Application.persistentDataPath + "/8G00DF00D";

        /// <summary>
        /// True only when the last apollo line named a defined ApolloServerType and the server
        /// change was requested.
        /// </summary>
        private static bool _cheating = false;
        private static bool _skipUpdate = false;
        private static float _size = 0f;
        
        /// <summary>
        /// 开启作弊选项
        /// </summary>
        public static void StartCheat()
        {
            // Reset first so that a missing or invalid file leaves every flag off.
            _cheating = false;
            _skipUpdate = false;
            _size = 0f;

            if (!File.Exists(MAGIC_FILE))
                return;
            
            var content = File.ReadAllLines(MAGIC_FILE);
            // ReadAllLines returns an empty array for an empty file, which is logged as invalid.
            if (content == null || content.Length == 0)
            {
                Log.LogE("UpdateAutoTesting - StartCheat(): invalid magic file content.");
                return;
            }

            // Keys compare case-sensitively, and for a repeated key the last line wins; skip is
            // stored whatever the order but only takes effect together with a successful apollo
            // line.
            ParseContent(content, (key, value) =>
            {
                if (key.Equals("apollo"))
                {
                    _cheating = CheatApollo(value);
                }
                else if (key.Equals("skip"))
                {
                    _skipUpdate = CheatSkip(value);
                }
            });
        }

        /// <summary>
        /// 当终于更新完成之后
        /// </summary>
        /// <param name="updated"></param>
        /// <param name="appverion"></param>
        /// <param name="resversion"></param>
        public static void Finished(bool updated, string appverion, string resversion)
        {
            if (!_cheating)
                return;

            // For example, _size 2048 gives "size=2.00 KB".
            var output = string.Format("update={0}\nsize={1:F2} KB\nappversion={2}\nresversion={3}",
                updated.ToString(), _size / 1024f, appverion, resversion);
            
            try
            {
                File.WriteAllText(MAGIC_OUTPUT_FILE, output);
            }
            catch (Exception e)
            {
                Log.LogE("UpdateAutoTesting - Finished():write finish file failed:{0}", e.ToString());
            }
        }

        /// <summary>
        /// 获取下载大小
        /// </summary>
        /// <param name="size"></param>
        public static void DownloadSize(System.UInt64 size)
        {
            // The 64-bit count is stored as a float.
            _size = size;
        }

        /// <summary>
        /// 当前是否是作弊
        /// </summary>
        /// <returns></returns>
        public static bool IsCheating()
        {
            return _cheating;
        }

        /// <summary>
        /// 是否跳过更新
        /// </summary>
        /// <returns></returns>
        public static bool IsSkip()
        {
            // A file with skip=true but no valid apollo line does not skip.
            return _cheating && _skipUpdate;
        }

        private static void ParseContent(string[] content, Action<string, string> iterator)
        {
            for (int i = 0; i < content.Length; i++)
            {
                var line = content[i];
                // Split cuts at every '=', so "skip = true" gives "skip" and "true" after
                // trimming, while a line with no '=' or with two, such as "a=b=c", is dropped.
                var pair = line.Split('=');
                if (pair.Length != 2)
                    continue;

                iterator(pair[0].Trim(), pair[1].Trim());
            }
        }
        /// <summary>
        /// apollo = ApolloServerType中的名称，可以切换多环境。
        /// </summary>
        /// <param name="apollo"></param>
        /// <returns></returns>
        private static bool CheatApollo(string apollo)
        {
            // A name that is not in ApolloServerType fails to parse. Numeric text parses to that
            // number and is then checked by IsDefined.
            ApolloServerType serverType;
            if (Enum.TryParse(apollo, out serverType) && Enum.IsDefined(typeof(ApolloServerType), serverType))
            {
                Singleton<UpdateService>.GetInstance().ChangeApolloServer(serverType);
                return true;
            }

            Log.LogE("UpdateAutoTesting - CheatApollo():apollo environment not defined:{0}", apollo);
            return false;
        }

        private static bool CheatSkip(string skip)
        {
            // Exact comparison, so "True" or "1" gives false.
            return skip.Equals("true");
        }
    }
}
