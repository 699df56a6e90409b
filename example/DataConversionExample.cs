using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Mellelix.BFProxy;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects.Transient;
using Microsoft.Data.Sqlite;

namespace Mellelix.Example
{
    /// <summary>
    /// Hosts the data conversion service on 127.0.0.1, converts a small FoxPro data set
    /// (FoxProSample.sql, written into an SQLite file) through the duplex call and prints the
    /// progress received and the summary report.
    /// </summary>
    public class DataConversionExample : IMyContractCallback
    {
        public void OnProgressUpdate(string message)
        {
            Console.WriteLine("  progress: " + message);
        }

        public static void Run(DOUserServerSession session)
        {
            string foxproFile = Path.Combine(Path.GetTempPath(), "mellelix-foxpro-sample.db");
            File.Delete(foxproFile);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + foxproFile))
            using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FoxProSample.sql")), connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            // Mono's ServiceHost and channel Open leave an ambient System.Transactions transaction on
            // the opening thread (Npgsql would enlist in it): the WCF side runs on a thread of its own.
            Thread caller = new Thread(() =>
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                string address = "net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/DataConversion";
                listener.Stop();
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None) { SendTimeout = TimeSpan.FromMinutes(5), MaxReceivedMessageSize = 1 << 24 };
                ServiceHost host = new ServiceHost(typeof(DataConversionService));
                host.AddServiceEndpoint(typeof(IDataConversionService), binding, address);
                host.Open();
                DuplexChannelFactory<IDataConversionService> factory = new DuplexChannelFactory<IDataConversionService>(new InstanceContext(new DataConversionExample()), binding, new EndpointAddress(address));
                IDataConversionService client = factory.CreateChannel();
                byte[] report = client.PerformDataConversion(session.SessionID, DataConverterType.MellelixFoxProV6, "Mode=ReadOnly", foxproFile);
                Console.WriteLine("Data conversion report:");
                Console.Write(Encoding.UTF8.GetString(report));
                ((IClientChannel)client).Abort();
                factory.Abort();
                host.Abort();
            });
            caller.Start();
            caller.Join();
            File.Delete(foxproFile);
        }
    }
}
