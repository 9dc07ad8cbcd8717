/*
 * Tests three utilities. The first is password decryption, checked against a TripleDES encryption
 * written here. The second is wave file headers and merging, checked by writing files with known
 * byte counts and reading the merged bytes back. The third is e-mail notification, checked through
 * a loopback SMTP listener that captures the whole conversation. The mail send runs in a separate
 * application domain whose configuration file is a rewritten copy of the test's own, so the sender
 * and recipient settings can differ per call.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace Dialer.Tests
{
    public class UtilsTests
    {
        /// <summary>
        /// Encrypts in ECB mode with PKCS7 padding, UTF-8 text and Base64 output. The key string's
        /// ASCII bytes are the TripleDES key, so it must be 16 or 24 bytes long.
        /// </summary>
        static string Encrypt(string text, string key)
        {
            using (var des = new TripleDESCryptoServiceProvider { Key = Encoding.ASCII.GetBytes(key), Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
            {
                var data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        [Fact]
        public void DecryptReversesTheRegistryPasswordEncryption()
        {
            var dal = new CDataAccessLayer();
            // Checks a round trip, then that input which is not Base64 yields an empty string,
            // then that a false third argument returns the text unchanged.
            Assert.Equal("s3cret!", dal.Decrypt(Encrypt("s3cret!", "YOUR_16_CHAR_KEY"), "YOUR_16_CHAR_KEY", true));
            Assert.Equal("", dal.Decrypt("not base64 ***", "YOUR_16_CHAR_KEY", true));
            Assert.Equal("plain", dal.Decrypt("plain", "YOUR_16_CHAR_KEY", false));
        }

        /// <summary>
        /// Writes a header for dataBytes bytes of data, with length set to data plus 36, then
        /// appends that many copies of fill after it.
        /// </summary>
        static string Wave(string name, byte fill, int dataBytes)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            var u = new CUtils { DataLength = dataBytes, length = dataBytes + 36 };
            u.WaveHeaderOUT(path);
            using (var f = new FileStream(path, FileMode.Append))
                for (int i = 0; i < dataBytes; i++) f.WriteByte(fill);
            return path;
        }

        [Fact]
        public void MergeJoinsTheWaveDataUnderOneHeader()
        {
            // The first file holds 1000 bytes of value 1 and the second 2000 bytes of value 2, so
            // the merged data must be 3000 bytes.
            string a = Wave("merge-a.wav", 1, 1000), b = Wave("merge-b.wav", 2, 2000);
            var reader = new CUtils();
            reader.WaveHeaderIN(a);
            Assert.Equal(1036, reader.length);
            Assert.Equal(1000, reader.DataLength);

            string joined = Path.Combine(Path.GetTempPath(), "merge-ab.wav");
            new CUtils().Merge(new[] { a, b }, joined);
            var bytes = File.ReadAllBytes(joined);
            // One 44-byte header plus 3000 data bytes. The RIFF size at offset 4 is 36 + 3000 and
            // the data size at offset 40 is 3000.
            Assert.Equal(44 + 3000, bytes.Length);
            Assert.Equal("RIFF", Encoding.ASCII.GetString(bytes, 0, 4));
            Assert.Equal(3036, BitConverter.ToInt32(bytes, 4));
            Assert.Equal(3000, BitConverter.ToInt32(bytes, 40));
            // The first data byte comes from the first file and byte 1044 from the second, which
            // proves the input order is kept.
            Assert.Equal(1, bytes[44]);
            Assert.Equal(2, bytes[44 + 1000]);
        }

        // A one-message SMTP listener on 127.0.0.1 that returns what the client sent.
        static string ReceiveMail(int port, Action send)
        {
            // Waits up to 5 seconds (5,000,000 microseconds) for a connection. When none comes,
            // the result stays null, which is how an unsent mail is detected.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            string received = null;
            var server = new Thread(() =>
            {
                if (!listener.Server.Poll(5000000, SelectMode.SelectRead)) return;
                using (var c = listener.AcceptTcpClient())
                using (var s = c.GetStream())
                {
                    var r = new StreamReader(s);
                    var w = new StreamWriter(s) { AutoFlush = true, NewLine = "\r\n" };
                    var all = new StringBuilder();
                    w.WriteLine("220 localhost");
                    string line;
                    bool data = false;
                    while ((line = r.ReadLine()) != null)
                    {
                        all.AppendLine(line);
                        // Between DATA and the lone dot every line is only recorded. The dot ends
                        // the message with a 250 reply.
                        if (data) { if (line == ".") { data = false; w.WriteLine("250 OK"); } continue; }
                        // Commands other than EHLO, DATA and QUIT all get a plain 250, which is
                        // enough for the sender and recipient commands.
                        if (line.StartsWith("EHLO")) w.WriteLine("250 localhost");
                        else if (line.StartsWith("DATA")) { data = true; w.WriteLine("354 go"); }
                        else if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                        else w.WriteLine("250 OK");
                    }
                    received = all.ToString();
                }
            });
            server.Start();
            send();
            // Waits at most 10 seconds for the conversation before stopping the listener and
            // returning what was captured.
            server.Join(10000);
            listener.Stop();
            return received;
        }

        // Sends through CUtils in an application domain whose configuration file holds these settings.
        public class Mailer : MarshalByRefObject
        {
            public void Send(string text) { new CUtils().EmailNotification(text); }
        }

        static void SendWith(string from, string text)
        {
            string config = Path.Combine(Path.GetTempPath(), "mail-test.config");
            // Each Replace changes a setting only if the current configuration holds exactly the
            // default value shown. Otherwise that setting is copied unchanged.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("\"FromEmailAddress\" value=\"mail.localhost\"", "\"FromEmailAddress\" value=\"" + from + "\"")
                .Replace("\"ToEmailAddress1\" value=\"\"", "\"ToEmailAddress1\" value=\"one@example.com\"")
                .Replace("\"ToEmailAddress2\" value=\"\"", "\"ToEmailAddress2\" value=\"two@example.com\""));
            // Shares the test's base directory so the assemblies resolve. The domain is unloaded
            // even when sending throws.
            var domain = AppDomain.CreateDomain("mail", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try { ((Mailer)domain.CreateInstanceAndUnwrap(typeof(Mailer).Assembly.FullName, typeof(Mailer).FullName)).Send(text); }
            finally { AppDomain.Unload(domain); }
        }

        [Fact]
        public void EmailNotificationSendsToBothAddressesOnlyWhenASenderIsSet()
        {
            // With the sender left at its default no connection is made, so the listener returns
            // null. Port 25 must be free on loopback for both calls.
            Assert.Null(ReceiveMail(25, () => SendWith("mail.localhost", "not sent")));
            string mail = ReceiveMail(25, () => SendWith("dialer@example.com", "Dialer stopped"));
            Assert.Contains("RCPT TO:<one@example.com>", mail);
            Assert.Contains("RCPT TO:<two@example.com>", mail);
            Assert.Contains("Dialer stopped", mail);
        }
    }
}
