/*
 * Tracks, for one client control type, at most one document per port name, each pairing a docked
 * window with its client. Client requests to send data, open, open with a baud, close or
 * force-close a port become "SerialEvent.*" commands dispatched through EventManager with the main
 * form as sender. Port events from outside reach the matching client through PortOpen, PortClose,
 * PortError, ProcessRx and ProcessTx. Three dictionaries keyed by port name and by window must
 * stay in step; adding and removing documents updates them together with the static per-port open
 * counts.
 */
using BrightJade.Serial;
using PluginCore;
using PluginCore.Managers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace JaltaVik.SerialManager
{
    /// <summary>
    /// 客户端文档模型
    /// </summary>
    /// <typeparam name="TClient"></typeparam>
    public class SerialClientDocument<TClient> where TClient : ISerialClient, IDisposable
    {
        /// <summary>
        /// 端口名
        /// </summary>
        public string PortName { get; private set; }

        /// <summary>
        /// 窗口
        /// </summary>
        public DockContent Window { get; private set; }

        /// <summary>
        /// 客户端
        /// </summary>
        public TClient Client { get; private set; }

        /// <summary>
        /// 标签
        /// </summary>
        public Dictionary<string, object> Tags { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="window"></param>
        /// <param name="client"></param>
        public SerialClientDocument(string portName, DockContent window, TClient client)
        {
            PortName = portName;
            Window = window;
            Client = client;
            Tags = new Dictionary<string, object>();
        }

        /// <summary>
        /// Disposes only the client; the window is left as is.
        /// </summary>
        public void Dispose()
        {
            Client.Dispose();
        }
    }

    /// <summary>
    /// 客户端管理器
    /// </summary>
    /// <typeparam name="TClient"></typeparam>
    public class SerialClientManager<TClient> 
        where TClient : Control, ISerialClient, new()
    {
        /// <summary>                                     
        /// 客户端文档
        /// <para>
        /// Key为portName，Value为文档
        /// </para>
        /// </summary>
        private Dictionary<string, SerialClientDocument<TClient>> _clientDocuments;
        /// <summary>
        /// Window to port name, used to find the document to remove when a window is disposed.
        /// </summary>
        private Dictionary<DockContent, string> _portNameWindowRelationship;
        /// <summary>
        /// Window to client; the source for Clients, ClientCount and GetClient.
        /// </summary>
        private Dictionary<DockContent, TClient> _clientWindowRelationship;

        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; protected set; }

        /// <summary>
        /// 获取客户端枚举器
        /// </summary>
        public IEnumerable<TClient> Clients
        {
            get
            {
                // Returns the live values collection, so adding or removing documents while
                // enumerating it throws InvalidOperationException.
                return _clientWindowRelationship.Values;
            }
        }

        /// <summary>
        /// 客户端数量
        /// </summary>
        public int ClientCount
        {
            get
            {
                return _clientWindowRelationship.Values.Count;
            }
        }

        /// <summary>
        /// Baud remembered per port by PortOpen when no document exists yet and applied when a
        /// document for that port is added; the entry stays in the map after being applied.
        /// </summary>
        private Dictionary<string, int> _baudMap = new Dictionary<string, int>();

        /// <summary>
        /// 构造一个客户端管理器
        /// </summary>
        public SerialClientManager()
        {
            // A temporary client is built and disposed only to read its ID, which ProcessTx
            // compares against the sender of transmitted data.
            using (TClient c = new TClient())
            {
                ID = c.ID;
            }

            _clientDocuments = new Dictionary<string, SerialClientDocument<TClient>>();
            _portNameWindowRelationship = new Dictionary<DockContent, string>();
            _clientWindowRelationship = new Dictionary<DockContent, TClient>();

        }

        /// <summary>
        /// 注册客户端
        /// </summary>
        public static void RegisterClient(string caption, bool startWhenPortOpen = true)
        {
            // Same pattern: a temporary client supplies the ID for the "SerialEvent.Register"
            // command and is disposed after dispatch.
            using (TClient client = new TClient())
            {
                RegisterClientItem item = new RegisterClientItem();
                item.ID = client.ID;
                item.Caption = caption;
                item.StartWhenPortOpen = startWhenPortOpen;

                DispatchCommand("SerialEvent.Register", item);
            }
        }

        public void AddClientDocument(SerialClientDocument<TClient> document, bool overwrite = false)
        {
            bool success = false;
            // With an existing document for the port and overwrite false, nothing happens: the new
            // document is not added, gets no handlers and its client is not disposed. With
            // overwrite true, the old window and client are disposed first if still alive.
            if (_clientDocuments.ContainsKey(document.PortName))
            {
                if (overwrite)
                {
                    RemoveClientDocument(document.PortName);
                    success = InternalAddClientDocument(document);
                }
            }
            else
            {
                success = InternalAddClientDocument(document);
            }

            //如果添加成功，添加更多事件处理
            if (success)
            {
                // Disposing the window later removes the document through OnWindowDisposed.
                document.Window.Disposed += new EventHandler(OnWindowDisposed);

                //设置波特率
                if (_baudMap.ContainsKey(document.PortName))
                {
                    // Applies a baud that PortOpen stored before this document existed:
                    // PortOpen("COM3", 9600), followed by adding a COM3 document, sets Client.Baud
                    // to 9600.
                    document.Client.Baud = _baudMap[document.PortName];
                }

                // Each client event is forwarded as a command; these handlers are detached again
                // in RemoveClientDocument.
                document.Client.DataSent += new EventHandler<SerialClientEventArgs>(OnClientDataSent);
                document.Client.OpenPortRequested += new EventHandler<SerialPortEventArgs>(OnClientOpenPortRequested);
                document.Client.OpenPortWithBaudRequested += new EventHandler<SerialPortEventArgs>(OnClientOpenPortWithBaudRequested);
                document.Client.ClosePortRequested += new EventHandler<SerialPortEventArgs>(OnClientClosePortRequested);
                document.Client.ForcedClosePortRequested += new EventHandler<SerialPortEventArgs>(OnClientForcedClosePortRequested);
            }
        }

        private void OnClientForcedClosePortRequested(object sender, SerialPortEventArgs e)
        {
            DispatchCommand("SerialEvent.ForcedCloseRequest", e.PortName);
        }

        private void OnClientClosePortRequested(object sender, SerialPortEventArgs e)
        {
            DispatchCommand("SerialEvent.CloseRequest", e.PortName);
        }

        private void OnClientOpenPortRequested(object sender, SerialPortEventArgs e)
        {
            DispatchCommand("SerialEvent.OpenRequest", e.PortName);
        }

        private void OnClientOpenPortWithBaudRequested(object sender, SerialPortEventArgs e)
        {
            // Unlike the other requests, the whole event args are dispatched rather than just the
            // port name, so receivers get everything the args carry.
            DispatchCommand("SerialEvent.OpenWithBaudRequest", e);
        }

        private void OnClientDataSent(object sender, SerialClientEventArgs e)
        {
            // The args carry the sending client's ID alongside the port name and data.
            DispatchCommand("SerialEvent.Tx", e);
        }
        
        /// <summary>
        /// Adds to all three maps and bumps the static per-port count. It always returns true, so
        /// success in AddClientDocument depends only on the port-name check. Dictionary.Add throws
        /// if the window is already a key.
        /// </summary>
        private bool InternalAddClientDocument(SerialClientDocument<TClient> document)
        {
            _clientDocuments.Add(document.PortName, document);
            _portNameWindowRelationship.Add(document.Window, document.PortName);
            _clientWindowRelationship.Add(document.Window, document.Client);
            SerialClientManager.OpenClient(document.PortName);

            return true;
        }

        private void OnWindowDisposed(object sender, EventArgs e)
        {
            DockContent window = sender as DockContent;
            // The indexer throws KeyNotFoundException for a window that is not registered.
            // RemoveClientDocument detaches this handler before disposing a window itself, so this
            // runs only for windows disposed elsewhere.
            string portName = _portNameWindowRelationship[window];
            RemoveClientDocument(portName);
        }

        /// <summary>
        /// 根据窗口获取客户端
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public TClient GetClient(DockContent window)
        {
            if (_clientWindowRelationship.ContainsKey(window))
            {
                return _clientWindowRelationship[window];
            }

            return default(TClient);
        }

        /// <summary>
        /// 获取客户端文档
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public SerialClientDocument<TClient> GetDocument(string portName)
        {
            SerialClientDocument<TClient> document = null;
            if (_clientDocuments.ContainsKey(portName))
            {
                document = _clientDocuments[portName];
            }

            return document;
        }

        public void RemoveClientDocument(string portName)
        {
            if (_clientDocuments.ContainsKey(portName))
            {
                var cd = _clientDocuments[portName];

                // Detaching before Dispose keeps the Disposed event from calling back into this
                // removal while it is in progress.
                if (!cd.Window.IsDisposed)
                {
                    cd.Window.Disposed -= new EventHandler(OnWindowDisposed);
                    cd.Window.Dispose();
                }

                // Handlers are detached only while the client is still alive; either way, the maps
                // and counts below are cleaned up.
                if (!cd.Client.IsDisposed)
                {
                    cd.Client.DataSent -= new EventHandler<SerialClientEventArgs>(OnClientDataSent);
                    cd.Client.OpenPortRequested -= new EventHandler<SerialPortEventArgs>(OnClientOpenPortRequested);
                    cd.Client.OpenPortWithBaudRequested -= new EventHandler<SerialPortEventArgs>(OnClientOpenPortWithBaudRequested);
                    cd.Client.ClosePortRequested -= new EventHandler<SerialPortEventArgs>(OnClientClosePortRequested);
                    cd.Client.ForcedClosePortRequested -= new EventHandler<SerialPortEventArgs>(OnClientForcedClosePortRequested);
                    cd.Client.Dispose();
                }

                _portNameWindowRelationship.Remove(cd.Window);
                _clientWindowRelationship.Remove(cd.Window);
                _clientDocuments.Remove(portName);
                // Keeps the static count in step, with one decrement per removed document.
                SerialClientManager.CloseClient(portName);
            }
        }

        /// <summary>
        /// 端口打开
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baud"></param>
        public void PortOpen(string portName, int baud = -1)
        {
            // Without a document, a positive baud is only remembered: PortOpen("COM3", 9600)
            // stores 9600 for COM3 for a later AddClientDocument, while the default -1 changes
            // nothing.
            SerialClientDocument<TClient> document = GetDocument(portName);
            if (document == null)
            {
                if (baud > 0)
                {
                    if (_baudMap.ContainsKey(portName))
                    {
                        // Remove then Add replaces any earlier baud for the port.
                        _baudMap.Remove(portName);
                    }
                    _baudMap.Add(portName, baud);
                }
            }
            else
            {
                // The client is told the port is open before its Baud is changed.
                document.Client.PortOpen();
                if (baud > 0)
                {
                    document.Client.Baud = baud;
                }
            }
        }

        /// <summary>
        /// 端口关闭
        /// </summary>
        /// <param name="portName"></param>
        public void PortClose(string portName)
        {
            SerialClientDocument<TClient> document = GetDocument(portName);
            // Ports without a document are ignored here, as in PortError and ProcessRx.
            if (document == null)
            {
                return;
            }
            document.Client.PortClose();
        }

        /// <summary>
        /// 端口错误
        /// </summary>
        /// <param name="portName"></param>
        public void PortError(string portName)
        {
            SerialClientDocument<TClient> document = GetDocument(portName);
            if (document == null)
            {
                return;
            }

            document.Client.PortError();
        }

        /// <summary>
        /// 处理接收到的数据
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="data"></param>
        public void ProcessRx(string portName, byte[] data)
        {
            SerialClientDocument<TClient> document = GetDocument(portName);
            if (document == null)
            {
                return;
            }

            document.Client.ProcessRx(data);
        }

        /// <summary>
        /// 处理发送出去的数据
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="portName"></param>
        /// <param name="data"></param>
        public void ProcessTx(string clientID, string portName, byte[] data)
        {
            // ID is this manager's client type, so data sent by a client of the same type is
            // skipped. Data from another ID, such as "B" when ID is "A", goes to the document for
            // that port.
            if (ID != clientID) //不处理自身发送出去的数据
            {
                SerialClientDocument<TClient> document = GetDocument(portName);
                if (document == null)
                {
                    return;
                }
                document.Client.ProcessTx(data);
            }
        }

        /// <summary>
        /// 派发命令
        /// <para>用于与软件内部进行交互</para>
        /// </summary>
        /// <param name="action"></param>
        /// <param name="data"></param>
        protected static void DispatchCommand(string action, object data)
        {
            // Commands are dispatched with the main form as sender, unlike NullSerialPortManager,
            // which passes itself.
            DataEvent de = new DataEvent(EventType.Command, action, data);
            EventManager.DispatchEvent(PluginBase.MainForm, de);
        }
    }
}
