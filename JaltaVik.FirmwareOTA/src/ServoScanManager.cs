/*
 * Scans one serial port for servos by pinging IDs 0 through maxId one at a time and, for each ID
 * that answers, reading data item 0x07 as its version. Start resets the state and sends the first
 * ping. After that, each step is driven by the caller passing replies to HandlePingResponse and
 * HandleReadDataResponse, or by a 200 ms one-shot timer, and both paths call QueueNext to move on.
 * All shared state is guarded by _lock, and only one timer is pending at a time. When the ID
 * counter passes maxId, the scan ends and Completed receives a copy of the results.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using JaltaVik.FirmwareOTA.Protocol;

namespace JaltaVik.FirmwareOTA {
    /// <summary>
    /// 掃描流程：依序對 ID 0..maxId 送 Ping，並讀取版本號。
    /// </summary>
    internal sealed class ServoScanManager : IDisposable {
        private readonly DataTransmitter _tx;
        private readonly object _lock = new object();
        private readonly List<ScanServoItem> _found = new List<ScanServoItem>();

        /// <summary>
        /// Holds the next ID to ping, not the one in flight. QueueNext advances it right after
        /// taking an ID, which is why AddCurrent subtracts one.
        /// </summary>
        private byte _currentId;
        private byte _maxId;
        private bool _inProgress;
        private bool _cancelRequested;
        private string _portName;
        private Timer _timeoutTimer;
        /// <summary>
        /// These hold the ID whose ping reply or version reply is currently accepted. Resetting
        /// them to 0 makes replies for the earlier ID be dropped.
        /// </summary>
        private byte _awaitingPingId;
        private byte _awaitingVersionId;

        public ServoScanManager(DataTransmitter tx) {
            if (tx == null) throw new ArgumentNullException("tx");
            _tx = tx;
        }

        public event Action<int, int> ProgressChanged;
        public event Action<List<ScanServoItem>> Completed;
        public event Action<byte, int> Found;
        public event Action<string> Error;

        public bool InProgress {
            get {
                lock (_lock) {
                    return _inProgress;
                }
            }
        }

        /// <summary>
        /// Does nothing while a scan is running. Progress starts at 0 of maxId + 1, so maxId 5
        /// gives a total of 6 IDs.
        /// </summary>
        public void Start(string portName, byte maxId) {
            lock (_lock) {
                if (_inProgress) return;
                _inProgress = true;
                _cancelRequested = false;
                _found.Clear();
                _portName = portName;
                _currentId = 0;
                _maxId = maxId;
                _awaitingVersionId = 0;
                _awaitingPingId = 0;
            }

            OnProgress(0, _maxId + 1);

            QueueNext();
        }

        /// <summary>
        /// Sets _cancelRequested so that AddCurrent and a pending ping timeout do nothing. It also
        /// clears the awaited IDs so that replies still in transit are ignored.
        /// </summary>
        public void Cancel() {
            lock (_lock) {
                if (!_inProgress) return;
                _inProgress = false;
                _cancelRequested = true;
                _awaitingVersionId = 0;
                _awaitingPingId = 0;
            }
            StopTimeout();
        }

        public void HandlePingResponse(string portName, PingResponse packet) {
            if (packet == null) return;
            lock (_lock) {
                if (!_inProgress) return;
                // Replies are accepted only from the port the scan started on, compared without
                // regard to case.
                if (!string.Equals(_portName, portName, StringComparison.OrdinalIgnoreCase)) return;

                if (packet.ID != _awaitingPingId) return;

                StopTimeoutLocked();
                // The ping was answered, so the same ID now waits for its version reply instead.
                _awaitingVersionId = _awaitingPingId;
                _awaitingPingId = 0;
            }

            // If no version reply comes within 200 ms, the scan moves on without adding this ID to
            // the results.
            StartTimeout(() => {
                _awaitingVersionId = 0;
                QueueNext();
            }, 200);

            try {
                _tx?.ReadData(packet.ID, 0x07);
            } catch {
                StopTimeout();
                AddCurrent(0);
                QueueNext();
            }
        }

        public void HandleReadDataResponse(string portName, ReadDataResponse packet) {
            if (packet == null) return;
            if (packet.DataID != 0x07) return;

            lock (_lock) {
                if (!_inProgress) return;
                if (!string.Equals(_portName, portName, StringComparison.OrdinalIgnoreCase)) return;
                if (packet.ID != _awaitingVersionId) return;

                _awaitingVersionId = 0;
                StopTimeoutLocked();
            }

            int version = 0;
            if (packet.Data != null && packet.Data.Length >= 2) {
                // The two bytes are little-endian, and their hex digits are then read as a decimal
                // number. For example, bytes 0x23, 0x01 give 0x0123, the text "123" and version
                // 123. If the hex contains letters, as in 0x001A, the parse fails and the raw
                // value 26 is used. Fewer than two bytes leaves the version at 0.
                int raw = packet.Data[0] | (packet.Data[1] << 8);
                if (!int.TryParse(((ushort)raw).ToString("X"), out version)) {
                    version = raw;
                }
            }

            AddCurrent(version);
            QueueNext();
        }

        private void QueueNext() {
            lock (_lock) {
                if (!_inProgress) return;
                if (_currentId > _maxId) {
                    _inProgress = false;
                    StopTimeoutLocked();
                    OnCompleted();
                    return;
                }

                byte id = _currentId;
                _currentId++;
                _awaitingPingId = id;

                // No ping reply within 200 ms means no servo at this ID, so the timeout clears
                // both awaited IDs and pings the next ID.
                StartTimeoutLocked(() => {
                    if (_cancelRequested) return;
                    _awaitingPingId = 0;
                    _awaitingVersionId = 0;
                    QueueNext();
                }, 200);

                try {
                    _tx?.Ping(id);
                } catch (Exception ex) {
                    StopTimeoutLocked();
                    _awaitingPingId = 0;
                    var errorHandler = Error;
                    if (errorHandler != null) {
                        errorHandler(ex.Message);
                    }
                    QueueNext();
                }
                // Pinging ID 2 with maxId 5 reports progress of 3 of 6.
                OnProgress(id + 1, _maxId + 1);
            }
        }

        private void AddCurrent(int version) {
            byte id;
            lock (_lock) {
                if (_cancelRequested) return;
                // The ID being handled is one below _currentId because QueueNext has already
                // advanced it. This must run before the next QueueNext call.
                id = (byte)(_currentId - 1);
                var item = new ScanServoItem {
                    Id = id,
                    Version = version
                };
                _found.Add(item);
            }
            var handler = Found;
            if (handler != null) {
                handler(id, version);
            }
        }

        private void OnCompleted() {
            List<ScanServoItem> snapshot;
            lock (_lock) {
                // Handlers get a copy, so later scans that clear and refill _found do not change
                // it.
                snapshot = new List<ScanServoItem>(_found);
            }
            var handler = Completed;
            if (handler != null) {
                handler(snapshot);
            }
        }

        private void OnProgress(int current, int total) {
            var handler = ProgressChanged;
            if (handler != null) {
                handler(current, total);
            }
        }

        private void StartTimeout(Action action, int timeoutMs) {
            lock (_lock) {
                StartTimeoutLocked(action, timeoutMs);
            }
        }

        /// <summary>
        /// Callers must already hold _lock. Any earlier timer is stopped first. The timer fires
        /// once because its period is infinite, and its action runs while holding _lock.
        /// </summary>
        private void StartTimeoutLocked(Action action, int timeoutMs) {
            StopTimeoutLocked();
            Timer timer = null;
            timer = new Timer(_ => {
                // A callback already queued when its timer was replaced or stopped does nothing.
                lock (_lock) {
                    if (!ReferenceEquals(_timeoutTimer, timer)) return;
                    action?.Invoke();
                }
            }, null, timeoutMs, Timeout.Infinite);
            _timeoutTimer = timer;
        }

        private void StopTimeout() {
            lock (_lock) {
                StopTimeoutLocked();
            }
        }

        private void StopTimeoutLocked() {
            _timeoutTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            _timeoutTimer?.Dispose();
            _timeoutTimer = null;
        }

        public void Dispose() {
            StopTimeout();
        }
    }

    internal sealed class ScanServoItem {
        public byte Id { get; set; }
        public int Version { get; set; }
    }
}
