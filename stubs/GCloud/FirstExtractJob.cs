// Stand-in for the GCloud/IIPS update SDK's first-package extraction: copies the first package
// shipped as a folder in StreamingAssets into the extract folder, one file per Poll, reporting progress,
// then success; a missing package or a failed write reports an error code. It makes no network call.
using System;
using System.Collections.Generic;
using System.IO;

namespace GCloud
{
    public interface IFirstExtractObserver
    {
        void OnExtractProgress(ulong totalSize, ulong nowSize);

        void OnExtractError(uint errorCode);

        void OnExtractSuccess();
    }

    public class FirstExtractJob
    {
        public const int ErrorPackageMissing = 1;
        public const int ErrorWriteFailed = 2;

        private readonly string _source;
        private readonly string _target;
        private readonly IFirstExtractObserver _observer;
        private readonly Queue<string> _files = new Queue<string>();
        private ulong _total;
        private ulong _done;
        private bool _finished;

        public FirstExtractJob(string sourceFolder, string targetFolder, IFirstExtractObserver observer)
        {
            _source = sourceFolder;
            _target = targetFolder;
            _observer = observer;
        }

        public void Start()
        {
            if (!Directory.Exists(_source))
            {
                Fail(IIPSMobileErrorCodeCheck.error_type_inner_error, ErrorPackageMissing);
                return;
            }
            foreach (string file in Directory.GetFiles(_source, "*", SearchOption.AllDirectories))
            {
                _files.Enqueue(Path.GetRelativePath(_source, file));
                _total += (ulong)new FileInfo(file).Length;
            }
        }

        /// <summary>Extracts the next file; the SDK works only when polled.</summary>
        public void Poll()
        {
            if (_finished)
            {
                return;
            }
            if (_files.Count == 0)
            {
                _finished = true;
                _observer.OnExtractSuccess();
                return;
            }
            string file = _files.Dequeue();
            try
            {
                string target = Path.Combine(_target, file);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(_source, file), target, true);
                _done += (ulong)new FileInfo(target).Length;
            }
            catch (Exception)
            {
                Fail(IIPSMobileErrorCodeCheck.error_type_device_hasno_space, ErrorWriteFailed);
                return;
            }
            _observer.OnExtractProgress(_total, _done);
        }

        public void Cancel()
        {
            _finished = true;
        }

        private void Fail(int errorType, int code)
        {
            _finished = true;
            _observer.OnExtractError((uint)IIPSMobileErrorCodeCheck.MakeErrorCode(errorType, code));
        }
    }
}
