/*
 * Exposes a queued signing API to a native caller. Most methods return 0 on success, 1 for a
 * cancelled dialog or an empty result, and a code from Signer.HRForException on failure;
 * iAuthenticate uses 1 for success. After iAuthenticate stores credentials or switches to offline
 * mode, iAsk4Pin shows a PIN dialog and starts a SignThread worker. That worker unlocks the
 * certificate once and signs queued items one at a time. Callers push files or byte arrays with
 * iSignDocumentAdd2Queue and pull results in the same order with iSignedDocumentGetFromQueue. They
 * then call iSignDocumentCloseQueue and iSignWait4Finish, or stop early with iSignAbort or iClear.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Collections.Generic;
using PELDARIX;

namespace PELDARIX
{
    /// <summary>
    /// Holds at most one SignThread at a time, and the web-service credentials that are handed to
    /// it.
    /// </summary>
    internal class ParallelSigner
    {
        /* All exceptions are thrown to native class for translation to HRESULT */

        private bool offline;
    
        /// <summary>
        /// Null means not authenticated unless offline is set; iAuthenticate fills both fields only
        /// after the service accepts the login.
        /// </summary>
        private string gm24login;
        private string gm24password;

        /// <summary>
        /// Offline mode counts as authenticated even though no credentials are stored.
        /// </summary>
        private void CheckIfAuthenticated()
        {
            if (offline) return; // nothing to do in offline mode
            if (gm24login == null) throw new DirectorySignerException(DirectorySignerException.Cause.NotAuthenticated);
        }

        /// <summary>
        /// Only timestamped requests need the service, so offline mode still allows untimestamped
        /// signing.
        /// </summary>
        private void CheckIfOnline(bool timestamp)
        {
            if (offline && timestamp) throw new DirectorySignerException(DirectorySignerException.Cause.NotOnline);
        }

        /// <summary>
        /// Returns 1 both for an accepted login and for a user-chosen switch to offline mode.
        /// </summary>
        public int iAuthenticate(string login, string password)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                // State is reset first, so any failed attempt leaves the object unauthenticated
                // and online.
                gm24login = null;
                gm24password = null;
                offline = false;
                // The login must be 1 to 50 characters; the password may be empty but not longer
                // than 30 characters.
                if (login == null || password == null || login == "" || login.Length > 50 || password.Length > 30) throw new DirectorySignerException(DirectorySignerException.Cause.InvalidLogPass);
                using (global::PELDARIX.PELDARIX.GM24IntegrationService client = new global::PELDARIX.PELDARIX.GM24IntegrationService())
                {
                    Trace.Info("client created");
                    // Timeout is in milliseconds, so the login call gives up after 5 seconds and
                    // usually surfaces as a WebException.
                    client.Timeout = 5000;
                    Trace.Info("timeout {0}", client.Timeout);
                    string allowed = client.DirectorySignerLogin(login, password);
                    Trace.Info("allowed {0}", allowed);
                    // Any non-empty reply means success; an empty reply is a refused login and
                    // leaves the credentials null, so later calls fail with NotAuthenticated.
                    if (allowed.Length > 0)
                    {
                        gm24login = login;
                        gm24password = password;
                        ret = 1;
                    }
                    else throw new DirectorySignerException(DirectorySignerException.Cause.AuthenticationFailed);
                }
            }
            catch (System.Net.WebException x)
            {
                // A network failure lets the user choose offline mode. Yes returns 1 with no
                // stored credentials. No rethrows the exception out of this method instead of
                // turning it into a return code, because sibling catch clauses do not catch it.
                if (MessageBox.Show("Brak połączenia do systemu mailhub.example. Czy chcesz pracować w trybie offline ?",
                        "Błąd połączenia",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes) // there is no connection to the service, can work offline
                {
                    Trace.Info("offline mode on");
                    ret = 1;
                    offline = true;
                }
                else
                {
                    Trace.Error(x);
                    throw x;
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                // Every other failure, including InvalidLogPass and AuthenticationFailed, becomes
                // a nonzero code.
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Drops credentials and the worker. The worker thread is only signalled to stop; this
        /// method does not wait for it.
        /// </summary>
        public int iClear()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                gm24login = null;
                gm24password = null;
                offline = false;
                // Clear empties both queues and wakes any thread blocked in the worker loop or in
                // a dequeue, so those threads can see the stop flags.
                if (signThread != null) signThread.Clear();
                signThread = null;
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /* Parallel section */

        public int iAsk4Pin()
        {
            // Each call replaces any existing worker, so items still pending from an earlier PIN
            // are discarded.
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                if (signThread != null) signThread.Clear();
                signThread = null;
                using (FormProperties p = new FormProperties())
                {
                    // Cancelling returns 1 and leaves signThread null, so later queue calls fail
                    // with NoPinSet.
                    if (p.ShowDialog() != DialogResult.OK)
                    {
                        return 1;
                    }
                    // The constructor starts the worker thread at once. The serial number and PIN
                    // are used there to unlock the certificate, so a wrong PIN shows up later as
                    // the worker's X.
                    signThread = new SignThread(p.SN, p.PIN, gm24login, gm24password);
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        public int iSignDocumentAdd2Queue(byte[] filedata, bool timestamp, long userid)
        {
            // Byte-array form; the signed bytes come back through the byte-array overload of
            // iSignedDocumentGetFromQueue.
            return iSignDocumentAdd2Queue(false, null, filedata, timestamp, userid);
        }

        public int iSignDocumentAdd2Queue(string file, bool timestamp, long userid)
        {
            // Path form; the file is signed at its path and its name comes back through the string
            // overload of iSignedDocumentGetFromQueue.
            return iSignDocumentAdd2Queue(true, file, null, timestamp, userid);
        }

        public int iSignDocumentAdd2Queue(bool fileORfiledata, string file, byte[] filedata, bool timestamp, long userid)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckIfOnline(timestamp);
                // Rethrows a failure the worker already hit, so no more work is queued for a
                // worker that has stopped signing.
                CheckThread(); // regular check (exception if false)
                // run goes false after CloseQueue, Abort or Clear, and a closed queue does not
                // accept more items.
                if (!signThread.run) throw new DirectorySignerException(DirectorySignerException.Cause.QueueClosed);
                if (fileORfiledata)
                {
                    // Existence is checked only at enqueue time; an error during signing is
                    // reported later by the dequeue call for that item.
                    if (!System.IO.File.Exists(file)) throw new DirectorySignerException(DirectorySignerException.Cause.FileNotFound, file);
                }
                else
                {
                    if (filedata == null) throw new DirectorySignerException(DirectorySignerException.Cause.NoFileData); 
                }
                if (fileORfiledata)
                {
                    signThread.Enqueue(file, timestamp, userid);
                }
                else
                {
                    signThread.Enqueue(filedata, timestamp, userid);
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        public int iSignedDocumentGetFromQueue(out byte[] filedata, out long userid)
        {
            string file; //trash
            // The unused file output only satisfies the shared private overload.
            return iSignedDocumentGetFromQueue(false, out file, out filedata, out userid); 
        }

        public int iSignedDocumentGetFromQueue(out string file, out long userid)
        {
            byte[] filedata; //trash
            return iSignedDocumentGetFromQueue(true, out file, out filedata, out userid);
        }

        /// <summary>
        /// Blocks until a signed item is ready. Returns 1 once the worker has finished and nothing
        /// is left. If the item itself failed, it returns that item's error code.
        /// </summary>
        private int iSignedDocumentGetFromQueue(bool fileORfiledata, out string file, out byte[] filedata, out long userid)
        {
            int ret = 0;
            file = null;
            filedata = null;
            userid = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                // Uses CheckThreadNull rather than CheckThread, so a stored worker failure does
                // not stop the caller from draining results already in queueout.
                CheckThreadNull();
                if (fileORfiledata)
                {
                    // For a failed item, Dequeue sets the out values before throwing that item's
                    // exception, so the caller's variables still identify the item next to the
                    // error code.
                    signThread.Dequeue(out file, out userid);
                    if (file == null) return 1; // no results
                }
                else
                {
                    signThread.Dequeue(out filedata, out userid);
                    if (filedata == null) return 1; // no results
                }
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Lets the worker finish every item already queued and then exit; after this, enqueueing
        /// fails with QueueClosed.
        /// </summary>
        public int iSignDocumentCloseQueue()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckThreadNull();
                signThread.CloseQueue();
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Blocks until the worker thread ends. The second CheckThread reports a failure that
        /// happened while waiting, and in that case signThread is kept.
        /// </summary>
        public int iSignWait4Finish()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckThread();
                signThread.Wait4Finish();
                CheckThread();
                // On success the worker is dropped, so a new batch needs another iAsk4Pin.
                signThread = null;
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /// <summary>
        /// Empties the input queue and waits for the item currently being signed to finish. Results
        /// not yet dequeued are lost with the dropped worker.
        /// </summary>
        public int iSignAbort()
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                CheckIfAuthenticated();
                CheckThread();
                signThread.Abort();
                signThread = null;
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        private void CheckThreadNull()
        {
            // Only requires that a worker exists; its stored failure is ignored.
            if (signThread == null) throw new DirectorySignerException(DirectorySignerException.Cause.NoPinSet);
        }

        private void CheckThread()
        {
            if (signThread == null) throw new DirectorySignerException(DirectorySignerException.Cause.NoPinSet);
            // Rethrows the exact exception object the worker stored.
            if (signThread.X != null) throw signThread.X;
        }

        /// <summary>
        /// Needs neither authentication nor a worker; both inputs must exist, and writing the
        /// output is left to Factory.MergeFiles.
        /// </summary>
        public int MergePDFs(string file1, string file2, string output)
        {
            int ret = 0;
            try
            {
                Trace.Enter();
                if (!System.IO.File.Exists(file1)) throw new DirectorySignerException(DirectorySignerException.Cause.FileNotFound, file1);
                if (!System.IO.File.Exists(file2)) throw new DirectorySignerException(DirectorySignerException.Cause.FileNotFound, file2);
                string[] files = { file1, file2 };
                Factory.MergeFiles(files, output);
            }
            catch (Exception x)
            {
                Trace.Error(x);
                ret = Signer.HRForException(x);
            }
            finally
            {
                Trace.Exit(ret);
            }
            return ret;
        }

        /* Parallel section */

        private SignThread signThread;

        /// <summary>
        /// Wraps one worker thread. Two queues each pair a lock with an event: queuein carries
        /// requests to the thread and queueout carries finished items back.
        /// </summary>
        private class SignThread
        {
            /// <summary>
            /// One request. Either File is set and signed at its path, or inFile holds the input
            /// and outFile receives the signed bytes. X records this item's failure.
            /// </summary>
            private class SignFile
            {
                public long UserID;
                public bool Timestamp;
                public string File;
                public byte[] inFile;
                public byte[] outFile;
                public Exception X;

                public SignFile(string file, bool timestamp, long userid)
                {
                    this.Timestamp = timestamp;
                    this.File = file;
                    this.UserID = userid;
                }

                public SignFile(byte[] file, bool timestamp, long userid)
                {
                    this.Timestamp = timestamp;
                    this.inFile = file;
                    this.UserID = userid;
                }
            }

            /// <summary>
            /// Set only when the worker loop ends abnormally; CheckThread reads it from the
            /// caller's thread.
            /// </summary>
            public Exception X;

            private Queue<SignFile> queuein = new Queue<SignFile>();
            private Queue<SignFile> queueout = new Queue<SignFile>();
            /// <summary>
            /// Auto-reset events release one waiter per Set and can merge several Sets into one.
            /// The loops therefore recheck Count after each wake and never rely on one signal per
            /// item.
            /// </summary>
            private AutoResetEvent queueinEvent = new AutoResetEvent(false);
            private AutoResetEvent queueoutEvent = new AutoResetEvent(false);
            /// <summary>
            /// Manual-reset, so once the worker ends every later Wait4Finish or Abort passes
            /// straight through.
            /// </summary>
            private ManualResetEvent finishEvent = new ManualResetEvent(false);

            private string SN;
            private byte[] PIN;
            private string gm24login;
            private string gm24password;

            /// <summary>
            /// True while new input is accepted; the worker keeps looping while this is true or
            /// input remains.
            /// </summary>
            public bool run = true;
            /// <summary>
            /// True while readers should keep waiting for output; Sign clears it in its finally
            /// block when the thread ends.
            /// </summary>
            public bool runout = true;

            private Thread thread;

            public SignThread(string sn, byte[] pin, string login, string password)
            {
                this.SN = sn;
                this.PIN = pin;
                this.gm24login = login;
                this.gm24password = password;
                thread = new Thread(Sign);
                thread.Start();
            }

            public void Enqueue(byte[] file, bool timestamp, long userid)
            {
                // The event is set after releasing the lock, so the woken worker can take the lock
                // at once.
                lock (queuein)
                {
                    queuein.Enqueue(new SignFile(file, timestamp, userid));
                }
                queueinEvent.Set();
            }

            public void Enqueue(string file, bool timestamp, long userid)
            {
                lock (queuein)
                {
                    queuein.Enqueue(new SignFile(file, timestamp, userid));
                }
                queueinEvent.Set();
            }

            public void Dequeue(out byte[] filedata, out long userid)
            {
                filedata = null;
                userid = 0;
                // Loops until an item is taken or the worker has ended with nothing left. For
                // example, if the worker ended with two results pending, two calls return them and
                // the third returns with filedata null.
                while (runout || queueout.Count != 0)
                {
                    SignFile sf = null;
                    // Wakes on each result and on the final Set when the worker exits, so this
                    // wait ends once runout is false.
                    if (queueout.Count == 0) queueoutEvent.WaitOne();
                    if (queueout.Count > 0)
                    {
                        lock (queueout)
                        {
                            // Count is rechecked under the lock because another reader may have
                            // taken the item between the unlocked check and the lock.
                            if (queueout.Count > 0) sf = queueout.Dequeue();
                        }
                    }
                    if (sf != null)
                    {
                        filedata = sf.outFile;
                        userid = sf.UserID;
                        if (sf.X == null) break;
                        // The outputs are already set when the item's own exception is thrown.
                        throw sf.X;
                    }
                }
            }

            public void Dequeue(out string filename, out long userid)
            {
                // Same loop as the byte overload, but reports the item's File path.
                filename = null;
                userid = 0;
                while (runout || queueout.Count != 0)
                {
                    SignFile sf = null;
                    if (queueout.Count == 0) queueoutEvent.WaitOne();
                    if (queueout.Count > 0)
                    {
                        lock (queueout)
                        {
                            if (queueout.Count > 0) sf = queueout.Dequeue();
                        }
                    }
                    if (sf != null)
                    {
                        filename = sf.File;
                        userid = sf.UserID;
                        if (sf.X == null) break;
                        throw sf.X;
                    }
                }
            }

            public void CloseQueue()
            {
                run = false;
                // Wakes a worker that is waiting on an empty queue, so it can see run is false and
                // leave its loop.
                queueinEvent.Set();
            }

            public void Wait4Finish()
            {
                finishEvent.WaitOne();
            }

            public void Clear()
            {
                // Stops both loops and empties both queues without waiting for the worker; an item
                // being signed at that moment is still added to queueout afterwards.
                run = false;
                runout = false;
                lock (queuein) queuein.Clear();
                lock (queueout) queueout.Clear();
                queueinEvent.Set();
                queueoutEvent.Set();
            }

            public void Abort()
            {
                run = false;
                lock (queuein) queuein.Clear();
                queueinEvent.Set();
                // Returns only after the worker's finally has run, so the provider has been
                // released by then.
                finishEvent.WaitOne();
            }

            /// <summary>
            /// Thread body. It unlocks the certificate once, then signs items in order until input
            /// is closed and drained. A failure stops the whole loop and is stored in X, and the
            /// finally block always releases readers and waiters.
            /// </summary>
            private void Sign()
            {
                try
                {
                    Trace.Enter();
                    FormWait wait = new FormWait();
                    IntPtr hSignProvider = IntPtr.Zero;
                    // Returned by GetCertAndProviderSetPIN and passed unchanged to every SignFile
                    // call.
                    bool fullCache = true;
                    try
                    {
                        Application.DoEvents();
                        Trace.Info("wait.Shown");
                        System.Security.Cryptography.X509Certificates.X509Certificate2 cert;
                        Org.BouncyCastle.X509.X509Certificate[] chain;
                        // If this throws, for example because of a wrong PIN, no item is signed: X
                        // is set, runout goes false, and readers get an empty result.
                        Factory.GetCertAndProviderSetPIN(SN, PIN, out  cert, out chain, out hSignProvider, out fullCache);
                        Trace.Info("GetCertAndProviderSetPIN ready");
                        SignFile file = null;
                        while (run || queuein.Count != 0)
                        {
                            file = null;
                            if (queuein.Count == 0) queueinEvent.WaitOne();
                            if (queuein.Count > 0)
                            {
                                lock (queuein)
                                {
                                    // The item stays in queuein while it is signed and is removed
                                    // only after it reaches queueout.
                                    if (queuein.Count > 0) file = queuein.Peek(); // Dequeue AFTER the sign, that is after Enqueue
                                }
                            }
                            if (file != null)
                            {
                                try
                                {
                                    // A path request signs the file at that path; a byte request
                                    // fills outFile.
                                    if (file.File != null)
                                    {
                                        Factory.SignFile(file.File, cert, chain, gm24login, gm24password, file.Timestamp, fullCache);
                                        Trace.Info("file {0} signed", file.File);
                                    }
                                    else
                                    {
                                        Factory.SignFile(file.inFile, out file.outFile, cert, chain, gm24login, gm24password, file.Timestamp, fullCache);
                                        Trace.Info("file {0} data signed", file.inFile.Length);
                                    }
                                }
                                catch (ThreadAbortException tae)
                                {
                                    // A thread abort skips recording an error on the item and goes
                                    // to the outer handler.
                                    throw tae;
                                }
                                catch (Exception x)
                                {
                                    // Rethrowing ends the loop, so one bad item stops the worker.
                                    // Later items stay unsigned, and X receives the same
                                    // exception.
                                    file.X = x; //move X to queueout;
                                    throw x;
                                }
                                finally
                                {
                                    // The item reaches queueout whether or not signing succeeded,
                                    // so the reader receives either its result or its error.
                                    lock (queueout)
                                    {
                                        queueout.Enqueue(file); // always move (with or without exception) to queueout;
                                    }
                                    queueoutEvent.Set();
                                    lock (queuein)
                                    {
                                        // Dequeues only if the item is still queued, because Abort
                                        // or Clear may have emptied queuein while it was being
                                        // signed.
                                        if (queuein.Contains(file)) queuein.Dequeue(); //remove from queue without seting exception
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Runs on success and on failure, so the provider handle from
                        // GetCertAndProviderSetPIN is always released.
                        Factory.ReleaseProvider(ref hSignProvider);
                        Trace.Info("ReleasedProvider");
                        wait.Close();
                        Trace.Info("wait.Closed");
                    }
                }
                catch (ThreadAbortException)
                {
                    // Cancels the abort so the thread can finish its finally block, and records
                    // NoPinSet as the worker failure.
                    Thread.ResetAbort();
                    X = new DirectorySignerException(DirectorySignerException.Cause.NoPinSet);
                }
                catch (Exception x)
                {
                    X = x;
                }
                finally
                {
                    Trace.Exit();
                    // runout is cleared before the events are set, so a woken reader sees the
                    // final state and leaves its loop.
                    runout = false;
                    queueoutEvent.Set(); //Always set when all done
                    finishEvent.Set();
                }
            }
        }
    }
}
