/*
 * Stand-in for the USB logger device: the open logger. Write hands a command report to
 * LoggerMemory, which answers it from the logger's XML file, and queues the replies; Read takes
 * them one report at a time, waiting up to ReadTimeout and then throwing TimeoutException as the
 * real stream does. A write after the file is gone fails as an unplugged device would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace HidSharp
{
    /// <summary>
    /// Reports to and from the stand-in logger.
    /// </summary>
    public class HidStream : Stream
    {
        private readonly string _Path;
        private readonly Queue<byte[]> _Replies = new Queue<byte[]>();
        private bool _Closed;
        private int _ReadTimeout = 3000;
        private int _WriteTimeout = 3000;

        internal HidStream(string path)
        {
            _Path = path;
        }

        /// <summary>
        /// Milliseconds a read waits for a report; Timeout.Infinite waits for ever.
        /// </summary>
        public override int ReadTimeout
        {
            get { return _ReadTimeout; }
            set { _ReadTimeout = value; }
        }

        public override int WriteTimeout
        {
            get { return _WriteTimeout; }
            set { _WriteTimeout = value; }
        }

        public override bool CanTimeout
        {
            get { return true; }
        }

        /// <summary>
        /// Reads one input report; returns its length.
        /// </summary>
        public int Read(byte[] buffer)
        {
            return Read(buffer, 0, buffer.Length);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (_Replies)
            {
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(Math.Max(0, _ReadTimeout));
                while (_Replies.Count == 0)
                {
                    if (_Closed)
                        throw new ObjectDisposedException("HidStream");
                    if (_ReadTimeout == Timeout.Infinite)
                    {
                        Monitor.Wait(_Replies);
                        continue;
                    }
                    int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0)
                        throw new TimeoutException("No report from the logger.");
                    Monitor.Wait(_Replies, left);
                }
                if (_Closed)
                    throw new ObjectDisposedException("HidStream");
                byte[] report = _Replies.Dequeue();
                int n = Math.Min(count, report.Length);
                Array.Copy(report, 0, buffer, offset, n);
                return n;
            }
        }

        /// <summary>
        /// Writes one output report (byte 0 is the report ID).
        /// </summary>
        public void Write(byte[] buffer)
        {
            Write(buffer, 0, buffer.Length);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (_Closed)
                throw new ObjectDisposedException("HidStream");
            byte[] report = new byte[count];
            Array.Copy(buffer, offset, report, 0, count);
            List<byte[]> replies = LoggerMemory.Answer(_Path, report);
            lock (_Replies)
            {
                foreach (byte[] reply in replies)
                    _Replies.Enqueue(reply);
                Monitor.PulseAll(_Replies);
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (_Replies)
            {
                _Closed = true;
                Monitor.PulseAll(_Replies);
            }
            base.Dispose(disposing);
        }

        public override bool CanRead
        {
            get { return !_Closed; }
        }

        public override bool CanWrite
        {
            get { return !_Closed; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
