/*
 * Runs queued events one at a time on a single background thread and hands the results back to the
 * main thread. AddEvent queues an event under the lock and wakes the worker. The worker sleeps
 * while the queue is empty, takes one event, runs it outside the lock and, if there is a result,
 * adds the callback and result to the finished queue. Update empties that queue on the main thread
 * each frame, so callbacks run where Unity calls are allowed. OnDestroy clears running and wakes
 * the worker so that it exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// Runs queued events on a worker thread, one at a time. "UpdateDownload" (params: url, local file)
    /// downloads the url into the file. The callback gets the result on the main thread, in Update.
    /// </summary>
    public class ThreadManager : Manager {
        private Thread thread;
        private readonly object m_lockObject = new object();
        private readonly Queue<KeyValuePair<ThreadEvent, Action<NotiData>>> events = new Queue<KeyValuePair<ThreadEvent, Action<NotiData>>>();
        private readonly Queue<KeyValuePair<Action<NotiData>, NotiData>> finished = new Queue<KeyValuePair<Action<NotiData>, NotiData>>();
        private bool running = true;

        void Awake() {
            thread = new Thread(OnUpdate);
            // As a background thread, a worker blocked in Monitor.Wait does not keep the process
            // alive when the app quits.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 添加到事件队列
        /// </summary>
        public void AddEvent(ThreadEvent ev, Action<NotiData> func) {
            lock (m_lockObject) {
                events.Enqueue(new KeyValuePair<ThreadEvent, Action<NotiData>>(ev, func));
                // Pulse wakes the worker if it is waiting. If it is busy, it finds the new event
                // the next time it checks the count.
                Monitor.Pulse(m_lockObject);
            }
        }

        void OnUpdate() {
            while (true) {
                KeyValuePair<ThreadEvent, Action<NotiData>> item;
                lock (m_lockObject) {
                    // The wait sits in a loop so the count is checked again after each wake-up. It
                    // also checks running, so the pulse from OnDestroy ends the wait.
                    while (running && events.Count == 0) {
                        Monitor.Wait(m_lockObject);
                    }
                    // Once running is false the worker returns, even if events are still queued.
                    if (!running) return;
                    item = events.Dequeue();
                }
                NotiData result = null;
                // The download runs outside the lock, so AddEvent and Update are not blocked while
                // it lasts.
                try {
                    switch (item.Key.Key) {
                        case "UpdateDownload":
                            result = OnDownloadFile(item.Key.evParams);
                            break;
                    }
                } catch (Exception e) {
                    Debug.LogError("ThreadManager " + item.Key.Key + ": " + e.Message);
                }
                // An unknown event key or a thrown exception leaves result null, so that callback
                // never runs. A null callback drops the result.
                if (result != null && item.Value != null) {
                    lock (m_lockObject) {
                        finished.Enqueue(new KeyValuePair<Action<NotiData>, NotiData>(item.Value, result));
                    }
                }
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        NotiData OnDownloadFile(List<object> evParams) {
            string url = evParams[0].ToString();
            string file = evParams[1].ToString();
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir)) {
                Directory.CreateDirectory(dir);
            }
            using (HttpClient client = new HttpClient()) {
                // This blocks the worker until the whole body has been read, then writes it,
                // replacing any existing file.
                File.WriteAllBytes(file, client.GetByteArrayAsync(url).GetAwaiter().GetResult());
            }
            return new NotiData("UpdateDownload", file);
        }

        void Update() {
            while (true) {
                KeyValuePair<Action<NotiData>, NotiData> done;
                lock (m_lockObject) {
                    if (finished.Count == 0) break;
                    done = finished.Dequeue();
                }
                // The callback runs after the lock is released, so the worker can keep adding
                // results while a callback runs.
                done.Key(done.Value);
            }
        }

        void OnDestroy() {
            lock (m_lockObject) {
                running = false;
                Monitor.Pulse(m_lockObject);
            }
        }
    }
}
