using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Notepad_X;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NotepadX.Tests
{
    /// <summary>
    /// Runs every test body on one STA thread, where Mono's WinForms keeps its message queue,
    /// and starts the editor the way Program does.
    /// </summary>
    public static class UI
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        [System.Runtime.InteropServices.DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        static UI()
        {
            // Application.StartupPath is the folder of the process's first argument; under the
            // test host that is the host's, so it is pointed at NotepadX.exe beside the tests.
            mono_runtime_set_main_args(1, new string[] { AppDomain.CurrentDomain.BaseDirectory + "/NotepadX.exe" });
            Thread thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            queue.Add(() => { try { body(); } catch (Exception e) { error = e; } done.Set(); });
            done.WaitOne();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        public static string Root { get { return Application.StartupPath; } }

        /// <summary>
        /// Starts the editor as Program does, after removing the Config.xml an earlier test left.
        /// </summary>
        public static Main Start(params string[] args)
        {
            if (System.IO.File.Exists(Root + "/Config.xml"))
                System.IO.File.Delete(Root + "/Config.xml");
            return Launch(args);
        }

        /// <summary>
        /// Starts the editor keeping Config.xml, as a second start of the program would.
        /// </summary>
        public static Main Launch(params string[] args)
        {
            Main main = new Main();
            main.Args = args;
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Exits the editor, answering No to every question it asks on the way (keep nothing
        /// unsaved), so that its settings are saved and its plug-ins disposed.
        /// </summary>
        public static void Close(Main main)
        {
            System.Windows.Forms.Timer timer = Answer(DialogResult.No, null, true);
            main.Close();
            timer.Stop();
            main.Dispose();
        }

        /// <summary>
        /// Answers the next modal window (a MessageBox or dialog) with the given result once it
        /// shows, after handing it to inspect (None leaves the answer to inspect); with always,
        /// every one until the timer is stopped.
        /// </summary>
        public static System.Windows.Forms.Timer Answer(DialogResult result, Action<Form> inspect = null, bool always = false)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form modal = null;
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) modal = f;
                if (modal == null)
                    return;
                if (!always)
                    timer.Stop();
                if (inspect != null) inspect(modal);
                if (result != DialogResult.None)
                    modal.DialogResult = result;
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the next file dialog (Mono draws its own) by typing text into its file name
        /// box and pressing its Open or Save button; several files go in quotes: "a" "b". With
        /// replace, the question whether to replace an existing file is answered Yes.
        /// </summary>
        public static void Pick(string text, bool replace = false)
        {
            Answer(DialogResult.None, modal =>
            {
                Button ok = null;
                foreach (Control c in modal.Controls)
                {
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = text;
                    if (c is Button && (c.Text == "Open" || c.Text == "Save"))
                        ok = (Button)c;
                }
                if (replace)
                    Answer(DialogResult.Yes);
                ok.PerformClick();
            });
        }

        /// <summary>
        /// A field of o, public or private.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a method of o, public or private, as a click or key would reach it.
        /// </summary>
        public static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Writes text to a file of that name in a new folder under the temp folder.
        /// </summary>
        public static string Temp(string name, string text)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "npx-" + Guid.NewGuid().ToString("N").Substring(0, 6), name);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Makes a proxy on this machine the way out for web requests and answers the next HTTPS
        /// request through it with bytes, under a certificate made here that only this process
        /// trusts (openssl writes it in the older ciphers that Mono reads). Gives the proxy, which
        /// the caller stops; a plain HTTP request gets no answer.
        /// </summary>
        public static System.Net.Sockets.TcpListener Serve(byte[] bytes)
        {
            string folder = System.IO.Path.GetDirectoryName(Temp("key.pem", ""));
            foreach (string args in new string[] {
                "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 1 -subj /CN=localhost",
                "pkcs12 -export -inkey key.pem -in cert.pem -out cert.pfx -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1" })
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openssl", args) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            X509Certificate2 cert = new X509Certificate2(folder + "/cert.pfx", "");
            ServicePointManager.ServerCertificateValidationCallback = (s, c, chain, e) => c.GetCertHashString() == cert.GetCertHashString();
            System.Net.Sockets.TcpListener server = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            server.Start();
            server.BeginAcceptTcpClient(r =>
            {
                try
                {
                    using (System.Net.Sockets.TcpClient client = server.EndAcceptTcpClient(r))
                    {
                        // The CONNECT request opens the tunnel; the request inside it comes over TLS.
                        System.IO.StreamReader connect = new System.IO.StreamReader(client.GetStream());
                        while (!string.IsNullOrEmpty(connect.ReadLine())) { }
                        byte[] open = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                        client.GetStream().Write(open, 0, open.Length);
                        SslStream tls = new SslStream(client.GetStream());
                        tls.AuthenticateAsServer(cert);
                        System.IO.StreamReader request = new System.IO.StreamReader(tls);
                        while (!string.IsNullOrEmpty(request.ReadLine())) { }
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                        tls.Write(head, 0, head.Length);
                        tls.Write(bytes, 0, bytes.Length);
                        tls.Flush();
                    }
                }
                catch (Exception) { }
            }, null);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            return server;
        }

        /// <summary>
        /// The message of a MessageBox window, which Mono paints without a Label.
        /// </summary>
        public static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
        }
    }
}
