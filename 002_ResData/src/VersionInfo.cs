/*
 * Keeps the client's version data: the language choice, the build, code and resource numbers built
 * into the app, and the installed base and extension package versions. Initialize runs lazily from
 * the getters. It parses a text asset of bracketed key=value entries, sets the path of the local
 * package version file and reads the first-extract version from StreamingAssets. Package versions
 * live in _pkgBaseVersion and _pkgExtVersions and are saved together in one binary file.
 * WritePkgBaseVersion and WritePkgExtVersion parse a version file from an extracted package,
 * update that state and call WritePkgVersion; ReadPkgVersion and ReadPkgExtVersion load the file
 * back. LoadReleaseInfo must run before CurrentLanaguage is read.
 */
using System;
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Plugins.Resource;
using UnityEngine;

/// <summary>
/// Release-wide settings assigned once in the static constructor. LanguageList is the language list
/// LoadReleaseInfo falls back to when the language file gives no entries, so it needs at least one
/// entry for getDefaultLanguage to succeed.
/// </summary>
public static class ReleaseVersionInfoDefine
{
    public static string[] LanguageList;
    public static string PublisherName;
    public static string RegionName;

    static ReleaseVersionInfoDefine()
    {
        //默认语言，需要与打包的一致
        LanguageList = new string[]
        {
            "CHT",
        };

        //渠道名字，各个渠道需要自己修改
        PublisherName = "Quareno";

        //区域名字
        RegionName = "HK_TW_Macao";

    }
};


/// <summary>
/// 版本号信息
/// </summary>
public static class VersionInfo
{
    //内置包版本号文件位置
    static string _selfWRResourceVersionFilePath = null;
    
    /// <summary>
    /// Version reported whenever a package version can't be read or has been cleared, and the
    /// starting value before any parsing.
    /// </summary>
    public const string EmptyResourceVersion = "0.0.0.0";
    /// <summary>
    /// Resources path of the text asset that Initialize parses; Resources.Load takes the path
    /// without a file extension.
    /// </summary>
    private const string _versionTxtPathInResources = "Config/Version";
    /// <summary>
    /// Keys of the [key=value] entries, compared ignoring case. Initialize looks for all of these
    /// keys. _ParesResVerFile looks only for the code, resource and build keys.
    /// </summary>
    public const string CodeVersionKey = "CodeVersion";
    public const string ResourceVersionKey = "ResourceVersion";
    public const string SvnNumberKey = "mainSVNrevision";
    public const string DatabinSvnNumberKey = "dataBinSVNrevision";
    public const string NoVersionDatabinSvnNumberKey = "noVersionDataBinRevision";
    public const string CoreBattleSvnNumberKey = "coreBattleSVNresivion";
    public const string BuildNumberKey = "Build";
    public const string ExtPkgVersionKey = "ExtPkgVer_";

    /// <summary>
    /// Each of these stays null until Initialize runs, and the getters use that null as the signal
    /// to call Initialize.
    /// </summary>
    private static string _resNoInApp;
    private static string _codeNoInApp;
    private static string _appVersion;
    private static string _svnVersion;
    
    /// <summary>
    /// Initialize does not reset these three to empty. When their keys are absent from the asset
    /// they stay null, so each call to their getters runs Initialize again.
    /// </summary>
    private static string _databinSvnVersion;
    private static string _noversionDatabinSvnVersion;
    private static string _coreBattleSvnVersion;

    private static string _buildNumInApp;


    // 本地支持的语言列表
    private static ListView<string> mLanguageList = new ListView<string>(8);
    /// <summary>
    /// Maps an extension package id to its version string. ReadPkgVersion, GetPkgExtVersion and
    /// WritePkgExtVersion add entries, and WritePkgVersion saves the whole map.
    /// </summary>
    static DictionaryView<int, string> _pkgExtVersions = new DictionaryView<int, string>();
    /// <summary>
    /// The language config is looked up in the base package path under the extract root.
    /// </summary>
    private const string FILE_NAME = "language.cfg";
    /// <summary>
    /// PlayerPrefs key for the player's chosen language. LoadReleaseInfo checks its value against
    /// the loaded list.
    /// </summary>
    private const string SELECTED_LANGUAGE_KEY = "SELECTED_LANGUAGE";
    //  当前选定的语言
    public static string CurrentLanaguage;

    //base主包号
    static string _pkgBaseVersion = null;

    //第一次解压的包版本
    static string _firstExtractResourceVersion = null;

    //base的BuildNumber
    static string _buildNumInPkgBase = null;

    //区域
    public static string CurrentRegion()
    {
        return ReleaseVersionInfoDefine.RegionName;
    }

    //渠道
    public static string CurrentPublisher()
    {
        return ReleaseVersionInfoDefine.PublisherName;
    }
    /// <summary>
    /// Rebuilds the language list and then picks CurrentLanaguage. The list comes from the
    /// comma-separated language.cfg in the extracted base package, or from
    /// ReleaseVersionInfoDefine.LanguageList when that yields nothing.
    /// </summary>
    static public void LoadReleaseInfo()
    {
        byte[] bytes = null;
        string fileName = FileManager.CombinePath(
            ResourcePackInfo.GetPkgPath(PkgType.Base, 0), FILE_NAME);

        // fileName is already relative to the base package, so joining it to the extract root
        // gives its location on disk.
        string filePathExtracted = FileManager.CombinePath(FileManager.GetIFSExtractPath (),fileName );
        // Cleared first so that repeated calls don't pile up duplicate entries.
        mLanguageList.Clear();
        if (FileManager.IsFileExist(filePathExtracted))
        {
            bytes = FileManager.ReadFile(filePathExtracted);

            if (bytes == null)
            {
                Log.LogE("PublishVersionService load language_cfg file outside failed");
            }
            else
            {

                try
                {
                    string content = System.Text.Encoding.UTF8.GetString(bytes);
                    // Content that is empty or only whitespace gives no entries. Otherwise each
                    // piece is trimmed, so "CHT, EN" gives CHT and EN. A trailing comma adds an
                    // empty-string entry.
                    string[] lans = content.Trim().Length == 0 ? new string[0] : content.Split(new char[] {','});
                    for (int i = 0; i < lans.Length; i++)
                    {
                        mLanguageList.Add(lans[i].Trim());
                    }
                }
                catch (System.Exception e)
                {
                    Log.LogE("language_cfg parse error e: {0}",
                        e.ToString());
                }
            }
        }

        // Covers a missing file, a failed read, a parse exception and an empty file alike.
        if (mLanguageList.Count == 0)
        {
            mLanguageList.AddRange(ReleaseVersionInfoDefine.LanguageList);
        }
        // A stored choice is kept, in its stored casing, only if it matches a list entry.
        // Otherwise the key is deleted, so later launches also start from the default.
        if (PlayerPrefs.HasKey(SELECTED_LANGUAGE_KEY))
        {
            string storedValue = PlayerPrefs.GetString(SELECTED_LANGUAGE_KEY);
            if (!isLanugageValid(storedValue))
            {
                PlayerPrefs.DeleteKey(SELECTED_LANGUAGE_KEY);
                CurrentLanaguage = getDefaultLanguage();
            }
            else
            {
                CurrentLanaguage = storedValue;
            }
        }
        else
        {
            CurrentLanaguage = getDefaultLanguage();
        }
    }


    /// <summary>
    /// Ordinal comparison that ignores case, so "cht" matches "CHT".
    /// </summary>
    private static bool isLanugageValid(string _language)
    {
        for (int i = 0; i < mLanguageList.Count; i++)
            if (_language.Equals(mLanguageList[i], StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        return false;
    }
    /// <summary>
    /// Throws if the list is empty; LoadReleaseInfo refills it from the defaults before calling
    /// this.
    /// </summary>
    private static string getDefaultLanguage()
    {
        return mLanguageList[0];
    }

    //base主包信息
    public static string PkgBaseVersion
    {
        get { return _pkgBaseVersion; }
    }
    //ext扩展包，对应版本
    //k:extid v:version
    public static DictionaryView<int,string> PkgExtVersions
    {
        get { return _pkgExtVersions; }
    }
    //首次解压的版本，用于后续更新请求只带第一个版本
    public static string FirstExtractResourceVersion
    {
        get { return _firstExtractResourceVersion; }
    }

    //每段版本号按两位十进制拼接成一个数值，用于比较版本大小
    public static UInt32 GetVersionNumber(string versionStr)
    {
        UInt32 retVal = 0;
        string[] versions = versionStr.Split('.');
        for (int i = 0; i < versions.Length; i++)
        {
            retVal += uint.Parse(versions[i].Trim()) * (System.UInt32)Mathf.Pow(10, (versions.Length - i - 1) * 2);
        }
        return retVal;
    }
    public static UInt64 GetVersionNumberForGameSvr(string versionStr)
    {
        UInt64 retVal = 0;
        string[] versions = versionStr.Split('.');
        for (int i = 0; i < versions.Length; i++)
        {
            retVal |= (ulong.Parse(versions[i].Trim()) << (16 * (versions.Length - i - 1)));
        }
        return retVal;
    }

    /// <summary>
    /// 获取镶嵌完全包内的版本号
    /// </summary>
    /// <returns>完全包版本号</returns>
    public static string GetAppVersion()
    {
        // Once Initialize has run this is never null. If both numbers are missing it is ".",
        // because Initialize formats the code and resource numbers with a dot between them.
        if (_appVersion == null)
        {
            Initialize();
        }

        return _appVersion;
    }

    /// <summary>
    /// 对应的Client版本号
    /// </summary>
    public static string GetResNoInApp()
    {
        if (_resNoInApp == null)
        {
            Initialize();
        }
        // Initialize sets an empty string when the key is absent, and that is reported as "0".
        if (string.IsNullOrEmpty(_resNoInApp))
            return "0";
        return _resNoInApp;
    }

    /// <summary>
    /// 获取对应当前镶嵌路径里的用来获取Code/SVN的Proto.cs文件的SVN版本号
    /// 返回的字符串一定不为空。
    /// </summary>
    /// <returns>SVN版本号</returns>
    public static string GetMainSvnVersion()
    {
        if (_svnVersion == null)
        {
            Initialize();
        }
        if (string.IsNullOrEmpty(_svnVersion))
            return "0";
        return _svnVersion;
    }


    public static string GetDatabinSvnVersion()
    {
        if (_databinSvnVersion == null)
        {
            Initialize();
        }
        if (string.IsNullOrEmpty(_databinSvnVersion))
            return "0";
        return _databinSvnVersion;
    }
    public static string GetNoVersionDatabinSvnVersion()
    {
        if (_noversionDatabinSvnVersion == null)
        {
            Initialize();
        }
        if (string.IsNullOrEmpty(_noversionDatabinSvnVersion))
            return "0";
        return _noversionDatabinSvnVersion;
    }
    public static string GetCoreBattleSvnVersion()
    {
        if (_coreBattleSvnVersion == null)
        {
            Initialize();
        }
        if (string.IsNullOrEmpty(_coreBattleSvnVersion))
            return "0";
        return _coreBattleSvnVersion;
    }

    public static string GetBuildNumInApp()
    {
        // Unlike the other getters, this returns the empty string as it is when the Build key is
        // absent. ReadPkgVersion compares this value with the stored base build number.
        if (_buildNumInApp == null)
        {
            Initialize();
        }
        return _buildNumInApp;
    }
    //读取本地资源内置包版本号文件
    public static bool ReadFirstExtractResourceVersion()
    {
        // Reads the resource version file from StreamingAssets as plain ASCII, with no XOR step,
        // unlike the extracted copies. The combined code.resource version goes into
        // _firstExtractResourceVersion. The parsed build number is thrown away.
        if (!FileManager.IsFileExistInStreamingAssets(ResourcePackConfig.ResourceVersionFile))
        {
            Log.LogE("First Package Resource Version Not Exist");
            return false;
        }
        byte[] fileBuffer = FileManager.ReadFileInStreamingAssets(ResourcePackConfig.ResourceVersionFile);
        if (fileBuffer == null || fileBuffer.Length == 0)
        {
            Log.LogE("Read ResourceVersionFile failed.");
            return false;
        }

        Log.LogD("ReadFirstExtractResourceVersion _ReadResourceVersion");

        string buildNo = string.Empty;

        // Carriage returns are removed so that Windows line endings don't leave stray characters
        // in the parsed values.
        string content = System.Text.Encoding.ASCII.GetString(fileBuffer).Replace("\r", string.Empty);
        if (!_ParesResVerFile(content, ref _firstExtractResourceVersion, ref buildNo))
        {
            Log.LogE("ReadFirstExtractResourceVersion ResourceVersion is not existed text {0}", content);
            return false;
        }

        return true;
    }


    /// <summary>
    /// With useCache, a cached entry is returned directly. Otherwise, or on a cache miss, the
    /// version is read from the local package version file and cached. The result is
    /// EmptyResourceVersion when the id isn't found.
    /// </summary>
    public static string GetPkgExtVersion(int extId, bool useCache = true)
    {
        string exPkgVer = EmptyResourceVersion;
        if (useCache)
        {
            if (_pkgExtVersions.TryGetValue(extId,out exPkgVer))
            {
                return exPkgVer;
            }
            else
            {
                if(ReadPkgExtVersion(extId, ref exPkgVer))
                {
                    _pkgExtVersions[extId] = exPkgVer;
                }
                else
                {
                    // Reset here because the failed TryGetValue has already overwritten exPkgVer
                    // through its out parameter, and ReadPkgExtVersion leaves it unchanged when it
                    // fails.
                    exPkgVer = EmptyResourceVersion;
                }
            }
        }
        else
        {
            if (ReadPkgExtVersion(extId, ref exPkgVer))
            {
                _pkgExtVersions[extId] = exPkgVer;
            }
            else
            {
                exPkgVer = EmptyResourceVersion;
            }
        }

        return exPkgVer;
    }

    /// <summary>
    /// Loads the local package version file and undoes the byte mask. Each byte is XORed with the
    /// low 8 bits of (file length + index), the same mask WritePkgVersion applies. For a 40-byte
    /// file, byte 3 is XORed with 43. Returns null if the file is missing.
    /// </summary>
    static byte[] _ReadWRResVerInfo()
    {
        if(_selfWRResourceVersionFilePath == null)
        {
            Initialize();
        }
        if (FileManager.IsFileExist(_selfWRResourceVersionFilePath))
        {
            byte[] data = FileManager.ReadFile(_selfWRResourceVersionFilePath);
            if (data != null)
            {
                for (int i = 0; i < data.Length; ++i)
                {
                    // Casting the length to byte first and then truncating the sum keeps the same
                    // low 8 bits as WritePkgVersion's int form, so the masks match.
                    int xorNum = unchecked(((byte)data.Length + i));
                    data[i] = unchecked((byte)(data[i] ^ xorNum));
                }
            }
            return data;
        }
        return null;
    }
    /// <summary>
    /// The layout is an int total length, the base version string, the base build number, an int
    /// count, then count pairs of int ext id and version string. If the build check fails, only the
    /// base version is dropped; the extension entries still load. Entries merge into
    /// _pkgExtVersions, so ids that are already cached but not in the file stay.
    /// </summary>
    public static void ReadPkgVersion(bool checkBuildNo  = true)
    {
        string pkgBaseVer = EmptyResourceVersion;
        try
        {
            byte[] data = _ReadWRResVerInfo();
            int pos = 0;
            if (data == null)
            {
                Log.LogD("ReadPkgVersion data is null");
            }
            else
            {
                int dataLen = CMemoryManager.ReadInt(data, ref pos);
                // The leading int is the length WritePkgVersion wrote. If it differs from the file
                // size, nothing is taken from the file.
                if (data.Length > sizeof(int) && dataLen == data.Length)
                {
                    pkgBaseVer = CMemoryManager.ReadString(data, ref pos);
                    _buildNumInPkgBase = CMemoryManager.ReadString(data, ref pos);
                    if (checkBuildNo && !string.Equals(GetBuildNumInApp(), _buildNumInPkgBase))
                    {
                        Log.LogW("Build is not equal. apk build {0}, res build{1}",
                            GetBuildNumInApp(), _buildNumInPkgBase);
                        pkgBaseVer = EmptyResourceVersion;
                    }

                    int pkgExtVerCount = CMemoryManager.ReadInt(data, ref pos);
                    for (int i = 0; i < pkgExtVerCount; ++i)
                    {
                        int extId = CMemoryManager.ReadInt(data, ref pos);
                        string extExVer = CMemoryManager.ReadString(data, ref pos);
                        _pkgExtVersions[extId] = extExVer;
                    }
                }
                else
                {
                    Log.LogE("ReadPkgVersion data length is invaild fileLen : {0} dataLen : {1}",
                        dataLen, data.Length);
                }
            }
        }
        catch (Exception ex)
        {
            Log.LogE("ReadPkgVersion Exception : {0}", ex.ToString());
        }

        // Assigned outside the try, so the value pkgBaseVer held when reading stopped is kept.
        // That is EmptyResourceVersion if the file is missing or invalid, or if reading failed
        // before the base string.
        _pkgBaseVersion = pkgBaseVer;
    }

    //内部修改0.0.1.2 => 0.1.2.0;
    public static string ZeroFirstVersionNum(string version, string usrErrLog)
    {
        var vers = version.Split('.');
        if (vers.Length == 4)
        {
            var newVersion = string.Format("0.{0}.{1}.{2}",vers[1],vers[2],vers[3]);
            return newVersion;
        }
        else
        {
            Log.LogE("ZeroFirstVersionNum Error version {0} {1}",version,usrErrLog);
            return version;
        }
    }
    /// <summary>
    /// 读取Ext扩展包 版本号
    /// </summary>
    public static bool ReadPkgExtVersion(int extId,ref string exPkgVer)
    {
        // Walks the same layout as ReadPkgVersion, skipping the base fields, and stops at the
        // first entry whose id matches. exPkgVer is left untouched when the id isn't found, the
        // file is missing or invalid, or reading throws.
        try
        {
            byte[] data = _ReadWRResVerInfo();
            int pos = 0;
            if (data == null)
            {
                Log.LogD("ReadPkgExtVersion data is null");
                return false;
            }
            else
            {
                int dataLen = CMemoryManager.ReadInt(data, ref pos);
                if (data.Length > sizeof(int) && dataLen == data.Length)
                {
                    string baseVer = CMemoryManager.ReadString(data, ref pos);
                    string buildNoInBase = CMemoryManager.ReadString(data, ref pos);

                    int pkgExtVerCount = CMemoryManager.ReadInt(data, ref pos);
                    for(int i = 0; i < pkgExtVerCount; ++i)
                    {
                        int exId = CMemoryManager.ReadInt(data, ref pos);
                        string extVer = CMemoryManager.ReadString(data, ref pos);
                        if(exId == extId)
                        {
                            exPkgVer = extVer;
                            return true;
                        }
                    }
                }
                else
                {
                    Log.LogE("ReadPkgExtVersion data length is invaild fileLen : {0} dataLen : {1}",
                        dataLen, data.Length);
                }
            }
        }
        catch (Exception ex)
        {
            Log.LogE("ReadPkgExtVersion Exception : {0}", ex.ToString());
        }
        return false;
    }

    /// <summary>
    /// Only the base version is reset; the base build number and every extension entry are written
    /// back unchanged.
    /// </summary>
    public static void ClearPkgBaseVersion()
    {
        _pkgBaseVersion = EmptyResourceVersion;
        WritePkgVersion();
    }

    /// <summary>
    /// Checks only the in-memory map, so it reflects whatever the read and write methods above have
    /// put into it.
    /// </summary>
    public static bool IsExtPkgExist(int extId)
    {
        return _pkgExtVersions.ContainsKey(extId);
    }

    /// <summary>
    /// Writes the in-memory state in the layout ReadPkgVersion expects. Four bytes are reserved at
    /// the start, and the final position goes into them once every field is written, so the stored
    /// length equals the number of bytes written.
    /// </summary>
    public static void WritePkgVersion()
    {
        if (_selfWRResourceVersionFilePath == null)
        {
            Initialize();
        }
        if(FileManager.IsFileExist(_selfWRResourceVersionFilePath))
        {
            // The old file is deleted first so the new one replaces it completely.
            FileManager.DeleteFile(_selfWRResourceVersionFilePath);
        }

        byte[] data = new byte[2048];
        int pos = 0;
        int dataLenPos = pos;
        pos += sizeof(int);
        CMemoryManager.WriteString(_pkgBaseVersion, data, ref pos);
        CMemoryManager.WriteString(_buildNumInPkgBase, data, ref pos);

        int pkgExtVerCount = _pkgExtVersions.Count;
        CMemoryManager.WriteInt(pkgExtVerCount, data, ref pos);
        var iterator = _pkgExtVersions.GetEnumerator();
        while (iterator.MoveNext())
        {
            int exId = iterator.Current.Key;
            string exVer = iterator.Current.Value;
            CMemoryManager.WriteInt(exId, data, ref pos);
            CMemoryManager.WriteString(exVer, data, ref pos);
        }

        // dataLenPos is still 0, so this fills the reserved slot with the total length.
        CMemoryManager.WriteInt(pos, data, ref dataLenPos);

        int fileLen = pos;
        // The mask is keyed on fileLen, which equals pos. pos is also the size of the file written
        // below, so _ReadWRResVerInfo, keying on the file size, gets the same mask back. Bytes
        // past pos are masked but never written.
        for (int i = 0; i < data.Length; ++i)
        {
            int xorNum = unchecked(((int)fileLen + i));
            data[i] = unchecked((byte)(data[i] ^ xorNum));
        }

        FileManager.WriteFile(_selfWRResourceVersionFilePath, data, 0, pos, false);
    }
    /// <summary>
    /// Reads PkgExt_Version_{extId}.txt from the extracted extension package, removes the
    /// length-plus-index XOR mask and parses it with _ParesResVerFile. On success it stores
    /// code.resource for extId and rewrites the local file. The build number in the file is
    /// ignored. Any failure is logged and leaves the state unchanged.
    /// </summary>
    public static void WritePkgExtVersion(int extId)
    {
        string pkgExtVerFile = FileManager.CombinePaths(
               FileManager.GetIFSExtractPath(),
               ResourcePackInfo.GetPkgPath(PkgType.Ext, extId), 
               string.Format("PkgExt_Version_{0}.txt", extId));
        if(FileManager.IsFileExist(pkgExtVerFile))
        {
            try
            {

                byte[] fileContent = FileManager.ReadFile(pkgExtVerFile);
                if(fileContent == null)
                {
                    Log.LogE("RecordPkgExtVersion fileContent is null pkgExtVerFile : {0}", 
                        pkgExtVerFile);
                    return;
                }
                //! 先解密 
                for (int i = 0; i < fileContent.Length; ++i)
                {
                    int xorNum = unchecked(((int)fileContent.Length + i));
                    fileContent[i] = unchecked((byte)(fileContent[i] ^ xorNum));
                }

                string resVersionContent = StringOperator.ToUtf8String(fileContent);

                string buildNumber = string.Empty;
                string pkgExtVersion = EmptyResourceVersion;
                if (_ParesResVerFile(resVersionContent, ref pkgExtVersion, ref buildNumber))
                {
                    _pkgExtVersions[extId] = pkgExtVersion;
                    WritePkgVersion();
                }
                else
                {
                    Log.LogE("RecordPkgExtVersion _ParesResVerFile Failed : {0} extId : {1}", 
                        resVersionContent, extId);
                }
            }
            catch(System.Exception ex)
            {
                Log.LogE("RecordPkgExtVersion Parse Err Exception : {0}", ex.ToString());
            }
        }
        else
        {
            Log.LogE("RecordPkgExtVersion VerFile : {0} no exsit", pkgExtVerFile);
        }
    }
    /// <summary>
    /// Same steps as WritePkgExtVersion for the base package's Config resource version file. It
    /// also stores the build number, which ReadPkgVersion later compares with the app's build.
    /// </summary>
    public static void WritePkgBaseVersion()
    {
        string pkgBaseVerFile = FileManager.CombinePaths(
               FileManager.GetIFSExtractPath(), 
               ResourcePackInfo.GetPkgPath(PkgType.Base, 0), 
               "Config/" + ResourcePackConfig.ResourceVersionFile);
        if (FileManager.IsFileExist(pkgBaseVerFile))
        {
            try
            {
                
                byte[] fileContent = FileManager.ReadFile(pkgBaseVerFile);
                if (fileContent == null)
                {
                    Log.LogE("RecordPkgBaseVersion fileContent is null pkgBaseVerFile : {0}", pkgBaseVerFile);
                    return;
                }
                //! 先解密 
                for (int i = 0; i < fileContent.Length; ++i)
                {
                    int xorNum = unchecked(((int)fileContent.Length + i));
                    fileContent[i] = unchecked((byte)(fileContent[i] ^ xorNum));
                }

                string resVersionContent = StringOperator.ToUtf8String(fileContent);

                string buildNumber = string.Empty;
                string pkgBaseVersion = EmptyResourceVersion;
                if (_ParesResVerFile(resVersionContent, ref pkgBaseVersion, ref buildNumber))
                {
                    _pkgBaseVersion = pkgBaseVersion;
                    _buildNumInPkgBase = buildNumber;
                    WritePkgVersion();
                }
                else
                {
                    Log.LogE("RecordPkgBaseVersion _ParesResVerFile Failed : {0}", resVersionContent);
                }
               
            }
            catch(Exception ex)
            {
                Log.LogE("RecordPkgBaseVersion Parse Err Exception : {0}", ex.ToString());
            }
        }
        else
        {
            Log.LogE("RecordPkgBaseVersion VerFile : {0} no exsit", pkgBaseVerFile);
        }
    }

    static bool _ParesResVerFile(string resVersionText,ref string pkgVersion,ref string _buildNumber)
    {
        if (string.IsNullOrEmpty(resVersionText))
        {
            return false;
        }

        string[] cuttingInSquareBrackets = resVersionText.Split(
            new char[] { '[', ']' },
            System.StringSplitOptions.RemoveEmptyEntries);

        string codeVersion = string.Empty;
        string resourceVersion = string.Empty;
        if (cuttingInSquareBrackets != null)
        {
            for (int i = 0; i < cuttingInSquareBrackets.Length; i++)
            {
                string[] assignment = cuttingInSquareBrackets[i].Split(
                    new char[] { '=' },
                    System.StringSplitOptions.RemoveEmptyEntries);

                if (assignment != null && assignment.Length == 2)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        assignment[j] = assignment[j].Trim();
                    }

                    if (string.Equals(assignment[0], CodeVersionKey, StringComparison.OrdinalIgnoreCase))
                    {
                        codeVersion = assignment[1];
                    }
                    else if (string.Equals(assignment[0], ResourceVersionKey, StringComparison.OrdinalIgnoreCase))
                    {
                        resourceVersion = assignment[1];
                    }
                    else if (string.Equals(assignment[0], BuildNumberKey, StringComparison.OrdinalIgnoreCase))
                    {
                        _buildNumber = assignment[1];
                    }
                }
            }
        }

        if (string.IsNullOrEmpty(codeVersion) || string.IsNullOrEmpty(resourceVersion))
        {
            Log.LogE("_ParesResVerFile Faslse code : {0}, resource : {1}",
                codeVersion ?? string.Empty,
                resourceVersion ?? string.Empty);
            return false;
        }

        pkgVersion = string.Format("{0}.{1}", codeVersion, resourceVersion);
        return true;
    }

    /// <summary>
    /// Sets the local package version file path, then resets the app fields to empty so the getters
    /// stop calling Initialize again. It parses the Config/Version asset in the same bracket
    /// format, with the extra revision keys. A missing asset leaves every value empty. It also
    /// reads the first-extract version; a failure there is only logged.
    /// </summary>
    static void Initialize()
    {
        _selfWRResourceVersionFilePath = FileManager.CombinePath(FileManager.GetIFSExtractPath(), "SelfWRRVersion.bytes");
        _codeNoInApp = string.Empty;
        _resNoInApp = string.Empty;
        _appVersion = string.Empty;
        _buildNumInApp = string.Empty;
        _svnVersion = string.Empty;

        TextAsset textAsset = Resources.Load(_versionTxtPathInResources, typeof(TextAsset)) as TextAsset;
        if (textAsset != null)
        {
            string text = textAsset.text;
            string[] cuttingInSquareBrackets = text.Split(
                new char[] {'[', ']'},
                System.StringSplitOptions.RemoveEmptyEntries);
            if (cuttingInSquareBrackets != null)
            {
                for (int i = 0; i < cuttingInSquareBrackets.Length; i++)
                {
                    string[] assignment = cuttingInSquareBrackets[i].Split(
                        new char[] {'='},
                        System.StringSplitOptions.RemoveEmptyEntries);
                    if (assignment != null && assignment.Length == 2)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            assignment[j] = assignment[j].Trim();
                        }

                        if (string.Equals(assignment[0], CodeVersionKey, StringComparison.OrdinalIgnoreCase))
                        {
                            _codeNoInApp = assignment[1];
                        }
                        else if (string.Equals(assignment[0], ResourceVersionKey, StringComparison.OrdinalIgnoreCase))
                        {
                            _resNoInApp = assignment[1];
                        }
                        else if (string.Equals(assignment[0], BuildNumberKey, StringComparison.OrdinalIgnoreCase))
                        {
                            _buildNumInApp = assignment[1];
                        }
                        else if (string.Equals(assignment[0], SvnNumberKey, StringComparison.OrdinalIgnoreCase))
                        {
                            _svnVersion = assignment[1];
                        }
                        else if(string.Equals(assignment[0], DatabinSvnNumberKey, StringComparison.OrdinalIgnoreCase))
                        {
                            _databinSvnVersion = assignment[1];
                        }
                        else if(string.Equals(assignment[0], NoVersionDatabinSvnNumberKey, StringComparison.OrdinalIgnoreCase))
                        {
                            _noversionDatabinSvnVersion = assignment[1];
                        }
                        else if(string.Equals(assignment[0], CoreBattleSvnNumberKey, StringComparison.OrdinalIgnoreCase))
                        {
                            _coreBattleSvnVersion= assignment[1];
                        }
                    }
                }
            }
        }

        _appVersion = string.Format("{0}.{1}", _codeNoInApp, _resNoInApp);
        
        ReadFirstExtractResourceVersion();
    }
};
