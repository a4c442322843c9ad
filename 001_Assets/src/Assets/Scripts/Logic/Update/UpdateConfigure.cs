/*
 * Holds the settings for the update checks and turns them into JSON configuration strings. The
 * constructor first picks the update IDs and the server environment type from LuaInteraction
 * flags, then fills the per-environment URL arrays and the server-info list. ApolloType is the
 * shared selector: GetIPConfig, GetIPCount and GetCurEnvGcloudSvrInfo all use its integer value as
 * a list index. The three Get…Json methods join that URL list, the IDs, the versions and the file
 * paths into templates for an application update check, a resource update check and a
 * first-extraction step.
 */
using Assets.Plugins.Common;
using System;

namespace Assets.Scripts.Logic.Update
{
	public class UpdateConfigure
	{
		/// <summary>
		/// An address paired with a numeric ID, stored in GcloudSvrInfos and chosen by position.
		/// </summary>
		public class GcloudSvrInfo
		{
			public string Addr;
			public uint ID;
		}

		public string AppVersion;
		public string ResVersion;
		public string ResourcePath;

		// 是否从res复制资源 后来由apollo更新过资源之后就改成false（用静态成员会导致从res复制资源后loading时间变长，原因未知）
		public bool isResourceUpdated;

		public bool ClearShaderCache;

		/// <summary>
		/// Set by InitNormalEnv during construction. Its integer value indexes both _ipConfig and
		/// GcloudSvrInfos, so the order of those lists must follow the enum's numeric order.
		/// </summary>
		public ApolloServerType ApolloType;
		private uint AppUpdateID;
		private uint BaseResourceUpdateID;
		/// <summary>
		/// One array of server URLs per environment, filled by InitIPConfig.
		/// </summary>
		private ListView<string[]> _ipConfig;

	    public ListView<GcloudSvrInfo> GcloudSvrInfos;

        /// <summary>
        /// The order matters: InitBase sets ApolloType, which the later getters rely on. The list
        /// is created before InitGcloudSvrInfos appends to it.
        /// </summary>
        public UpdateConfigure()
        {
            GcloudSvrInfos = new ListView<GcloudSvrInfo>();
            InitBase();
            InitIPConfig();
            InitGcloudSvrInfos();
        }


		#region Apollo IP Config

		/// <summary>
		/// Entries are matched to ApolloType only by position, so inserting or removing a line
		/// shifts the entry every later environment resolves to.
		/// </summary>
		public void InitGcloudSvrInfos()
		{
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example",ID = 3076});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3077});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3078});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3079});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "download.3.update.example", ID = 3079});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "download.3.update.example", ID = 3079});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3076});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3077});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3078});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "download.3.update.example", ID = 3079});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3079});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3076});
			GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3077});
            GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "pre-download.2.update.example", ID = 3078});
            GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "download.3.update.example", ID = 3090});
            GcloudSvrInfos.Add(new GcloudSvrInfo{Addr = "download.3.update.example", ID = 3091});
		}

	    /// <summary>
	    /// Throws if ApolloType's value is at or beyond the number of entries added.
	    /// </summary>
	    public GcloudSvrInfo GetCurEnvGcloudSvrInfo()
	    {
	        var result = GcloudSvrInfos[(int) ApolloType];
	        return result;
	    }

	    /// <summary>
	    /// Fills the application-update template. Doubled braces are string.Format escapes for
	    /// literal JSON braces. {0} is the quoted URL list, {2} AppUpdateID, {3} AppVersion, {4}
	    /// the cache path used for every save and temp path, and {5} the APK path. {7} is the log
	    /// flag, and {6} is the retry count, which is the URL count plus 2: an environment with 2
	    /// URLs gets 4 retries.
	    /// </summary>
	    public string GetAppCheckJson()
	    {
	    return
	       string.Format(
	      @"{{
                        ""basic_update"":
                        {{
                            ""m_ifs_save_path"" : ""{4}"",
                            ""m_nextaction"" : ""basic_diffupdata""
                        }},

                        ""basic_diffupdata"":             
                        {{
                            ""m_diff_config_save_path"" : ""{4}"",
                            ""m_diff_temp_path"" : ""{4}"",
                            ""m_nMaxDownloadSpeed"" : 102400000,
                            ""m_apk_abspath"" : ""{5}""
                        }},

                        ""m_update_type"" : 4,
                        ""log_debug"" : {7},

                        ""basic_version"":
                        {{
                            ""m_server_url_list"" : [{0}],
                            ""m_app_id"" : {1},
                            ""m_service_id"" : {2},
                            ""m_current_version_str"" : ""{3}"",
                            ""m_retry_count"" : {6},
                            ""m_retry_interval_ms"" : 1000,
                            ""m_connect_timeout_ms"" : 10000,
                            ""m_send_timeout_ms"" : 2000,
                            ""m_recv_timeout_ms"" : 3000
                        }}
                    }}", this.GetIPConfig(), 1, this.AppUpdateID, this.AppVersion, FileManager.GetCachePath(),
	           this.GetApkPath(), this.GetIPCount() + 2, this.LogSwitch());
	    }

	    /// <summary>
	    /// Same argument layout as GetAppCheckJson, but it uses BaseResourceUpdateID and ResVersion
	    /// and asks for the download size. {5} is the PkgBase folder under ResourcePath, where the
	    /// files are extracted.
	    /// </summary>
	    public string GetResCheckJson()
	    {
	    return
	        string.Format(@"{{
                        ""basic_update"":
                        {{
                            ""m_ifs_save_path"" : ""{4}"",
                            ""m_nextaction"" : ""basic_diffupdata""
                        }},
                
                        ""full_diff"":
				        {{ 
					        ""m_ifs_save_path"":""{4}"",
					        ""m_file_extract_path"":""{5}""
				        }},
                
                        ""m_update_type"" : 5,
                        ""log_debug"" : {7},
                        ""need_down_size"" : true,

                        ""basic_version"":
                        {{
                            ""m_server_url_list"" : [{0}],
                            ""m_app_id"" : {1},
                            ""m_service_id"" : {2},
                            ""m_current_version_str"" : ""{3}"",
                            ""m_retry_count"" : {6},
		                    ""m_retry_interval_ms"" : 1000,
		                    ""m_connect_timeout_ms"" : 10000,
		                    ""m_send_timeout_ms"" : 2000,
		                    ""m_recv_timeout_ms"" : 3000
                        }}
                    }}
                ", this.GetIPConfig(), 1, this.BaseResourceUpdateID,
	            this.ResVersion, FileManager.GetCachePath(), FileManager.CombinePath(this.ResourcePath, "PkgBase"),
	            this.GetIPCount() + 2, this.LogSwitch());
        }

	    /// <summary>
	    /// Its placeholder numbering differs from the other two templates: {0} is the log flag, {1}
	    /// the PkgBase extract path, {2} the cache path, {3} the fixed file name, {4} its packaged
	    /// location, {5} the URL list, {6} BaseResourceUpdateID and {7} ResVersion. The retry count
	    /// here is fixed at 3 and does not depend on the URL count.
	    /// </summary>
	    public string GetFirstExtractCheckJson()
	    {
	    return
	        string.Format(@"{{                
                        ""m_update_type"" : 5,
                        ""log_debug"" : {0},

                        ""basic_version"":
                        {{
                            ""m_server_url_list"" : [{5}],
                            ""m_app_id"" : 1,
                            ""m_service_id"" : {6},
                            ""m_current_version_str"" : ""{7}"",
                            ""m_retry_count"" : 3,
		                    ""m_retry_interval_ms"" : 1000,
		                    ""m_connect_timeout_ms"" : 10000,
		                    ""m_send_timeout_ms"" : 2000,
		                    ""m_recv_timeout_ms"" : 3000
                        }},

                        ""first_extract"":
				        {{
					        ""m_ifs_extract_path"":""{1}"",
					        ""m_ifs_res_save_path"":""{2}"",
					        ""filelist"":[
						        {{
							        ""filename"":""{3}"",
							        ""filepath"":""{4}""
						        }}
					        ]
				        }}
                    }}
                ", this.LogSwitch(), FileManager.CombinePath(this.ResourcePath, "PkgBase"),
	            FileManager.GetCachePath(), "first.png", this.GetFirstPkgPath(), this.GetIPConfig(), this.BaseResourceUpdateID,
	            this.ResVersion);
        }

	    /// <summary>
	    /// Returns lowercase literals because the value is placed unquoted into the JSON as a
	    /// boolean.
	    /// </summary>
	    private string LogSwitch()
	    {
	    return
	        UpdateAutoTesting.IsCheating() ? "true" : "false";
        }

		#endregion Apollo IP Config

		/// <summary>
		/// ResVersion is read only after the write call, so it takes whatever PkgBaseVersion holds
		/// after writing.
		/// </summary>
		public void WriteResourceVersion()
		{
			VersionInfo.WritePkgBaseVersion();
			ResVersion = VersionInfo.PkgBaseVersion;
		}

		// 主安装包版本号+主SVN版本号
		public string GetFullAppVersion()
		{
			// For example, AppVersion "1.2" and a main SVN version "345" give "1.2.345".
			return string.Format("{0}.{1}", AppVersion, VersionInfo.GetMainSvnVersion());
		}

		/// <summary>
		/// Sets the default IDs, then swaps both IDs for the simulator edition before choosing the
		/// environment.
		/// </summary>
		private void InitBase()
		{
			AppUpdateID = 10000001;
			BaseResourceUpdateID = 10000002;

			if (LuaInteraction.IsSimulatorEdition())
			{
				AppUpdateID = 10000003;
				BaseResourceUpdateID = 10000004;
			}

			InitNormalEnv();
		}

		/// <summary>
		/// The XianYou value selects one of two test types, and anything other than 1 or 2 falls
		/// back to Normal. The simulator check runs last, so it overrides all three choices.
		/// </summary>
		private void InitNormalEnv()
		{
			short apolloEnv = LuaInteraction.GetApolloEnvXianYouType();
			if (apolloEnv == 1)
			{
			    ApolloType = ApolloServerType.XianYou_HK_TW_Macao_CN_Test;
			}
			else if (apolloEnv == 2)
			{
			    ApolloType = ApolloServerType.XianYou_HK_TW_Macao_Taiwan_Test;
			}
			else
			{
			    ApolloType = ApolloServerType.Normal;
			}

			if (LuaInteraction.IsSimulatorEdition())
			{
				ApolloType = ApolloServerType.Simulator_Normal;
			}
		}

		/// <summary>
		/// Same pattern as InitNormalEnv, but it always starts from TestEnvC, with the simulator
		/// variant taking precedence.
		/// </summary>
		private void InitForceTestCEnv()
		{
			ApolloType = ApolloServerType.TestEnvC;
			if (LuaInteraction.IsSimulatorEdition())
			{
				ApolloType = ApolloServerType.Simulator_TestC;
			}
		}

		/// <summary>
		/// Same branching as InitNormalEnv, except that the fallback for other values is TestEnvA
		/// instead of Normal.
		/// </summary>
		private void InitDefaultEnv()
		{
			short apolloEnv = LuaInteraction.GetApolloEnvXianYouType();
			if (apolloEnv == 1)
			{
			    ApolloType = ApolloServerType.XianYou_HK_TW_Macao_CN_Test;
			}
			else if (apolloEnv == 2)
			{
			    ApolloType = ApolloServerType.XianYou_HK_TW_Macao_Taiwan_Test;
			}
			else
			{
			    ApolloType = ApolloServerType.TestEnvA;
			}

			if (LuaInteraction.IsSimulatorEdition())
			{
				ApolloType = ApolloServerType.Simulator_TestA;
			}
		}

        private void InitIPConfig()
        {
            // The capacity is set to the enum's name count. Each Add below must stay in the enum's
            // numeric order, or GetIPConfig will hand out another environment's URLs.
            _ipConfig = new ListView<string[]>(Enum.GetNames(typeof(ApolloServerType)).Length);

            // TestEnvA-正式1
            _ipConfig.Add(new[] { "tcp://testa3.update.example:10001", "tcp://203.0.113.1:10001" });

            // TestEnvB-测试A
            _ipConfig.Add(new[] { "tcp://testb4.update.example:10001", "tcp://203.0.113.2:10001" });

            // TestEnvC-测试B
            _ipConfig.Add(new[] { "tcp://testc.update.example:10001", "tcp://203.0.113.3:10001" });

            // Middle2
            _ipConfig.Add(new[] { "tcp://middle2.update.example:30001", "tcp://203.0.113.4:30001", "tcp://203.0.113.5:30001" });

            // Normal(正式服)
            _ipConfig.Add(new[]
            {
                "tcp://update.example:20011", "tcp://203.0.113.6:20011", "tcp://203.0.113.7:20011", "tcp://203.0.113.8:20011",
                "tcp://203.0.113.9:20011", "tcp://203.0.113.10:20011", "tcp://203.0.113.11:20011", "tcp://203.0.113.12:20011",
                "tcp://203.0.113.13:20011", "tcp://203.0.113.14:20011", "tcp://203.0.113.15:20011"
            });

            // Exp(灰度服)
            _ipConfig.Add(new[]
            {
                "tcp://exp.update.example:10011", "tcp://203.0.113.16:10011", "tcp://203.0.113.17:10011", "tcp://203.0.113.18:10011",
                "tcp://203.0.113.19:10011", "tcp://203.0.113.20:10011", "tcp://203.0.113.21:10011", "tcp://203.0.113.22:10011",
                "tcp://203.0.113.23:10011"
            });

            // QA-正式1
            _ipConfig.Add(new[] { "tcp://testa5.update.example:10001", "tcp://203.0.113.24:10001" });

            // QA-测试A
            _ipConfig.Add(new[] { "tcp://testb5.update.example:10001", "tcp://203.0.113.25:10001" });

            // QA-测试B
            _ipConfig.Add(new[] { "tcp://testc2.update.example:10001", "tcp://203.0.113.26:10001" });

            // QA-正式
            _ipConfig.Add(new[]
            {
                "tcp://update.example:10001", "tcp://203.0.113.6:10001", "tcp://203.0.113.7:10001", "tcp://203.0.113.8:10001",
                "tcp://203.0.113.9:10001", "tcp://203.0.113.10:10001", "tcp://203.0.113.11:10001", "tcp://203.0.113.12:10001",
                "tcp://203.0.113.13:10001", "tcp://203.0.113.14:10001", "tcp://203.0.113.15:10001"
            });

            // Middle-正式服
            _ipConfig.Add(new[] { "tcp://middle.update.example:10001", "tcp://203.0.113.27:10001" });

            // TestEnvA-开发1
            _ipConfig.Add(new[] { "tcp://testa.update.example:10001", "tcp://203.0.113.28:10001" });

            // TestEnvB-开发2
            _ipConfig.Add(new[] { "tcp://testb3.update.example:10001", "tcp://203.0.113.29:10001" });

            // TestEnvC-开发3
            _ipConfig.Add(new[] { "tcp://testc6.update.example:10001", "tcp://203.0.113.30:10001", "tcp://203.0.113.31:10001", "tcp://203.0.113.32:10001" });
        }

	    /// <summary>
	    /// Builds the inside of a JSON array, with each URL quoted and a comma between entries but
	    /// none after the last. The templates add the brackets. Two URLs a and b give "a","b".
	    /// </summary>
	    private string GetIPConfig()
	    {
	        var ips = _ipConfig[(int) ApolloType];
	        var targetStr = string.Empty;
	        for (int i = 0; i < ips.Length; i++)
	        {
	            if (i != ips.Length - 1)
	            {
	                targetStr += string.Format("\"{0}\",", ips[i]);
	            }
	            else
	            {
	                targetStr += string.Format("\"{0}\"", ips[i]);
	            }
	        }

	        return targetStr;
	    }

	    /// <summary>
	    /// Feeds the retry count in the app and resource templates, so more URLs mean more retries.
	    /// </summary>
	    private int GetIPCount()
	    {
	        var ips = _ipConfig[(int) ApolloType];
	        return ips.Length;
	    }

	    private string GetFirstPkgPath()
	    {
	    return
	        string.Format("apk://{0}?assets/first.png", AndroidNativeHelper.Android_GetMainObbPath());
	    }

	    private string GetApkPath()
	    {
	    return
	        AndroidNativeHelper.Android_GetApkAbsPath();
        }
	}
}
