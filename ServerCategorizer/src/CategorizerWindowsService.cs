/*
 * Runs as a Windows service that publishes CategorizerFactoryImpl over .NET remoting on a TCP
 * channel bound to gl.portTCP. OnStart registers the channel and the well-known singleton at the
 * URI ServiceCategorizer and starts a periodic garbage-collection timer. OnStop unregisters the
 * channel.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;


using System.Threading;


using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

using System.Collections;
using System.Runtime.Serialization.Formatters;

namespace ServerCategorizer
{
    class CategorizerWindowsService : ServiceBase
    {
        static TcpChannel channel;
        static ObjRef service;
        WellKnownServiceTypeEntry entry;
        /// <summary>
        /// Minutes between forced collections; the timer gets 1000 * 7 * 60 = 420000 ms as both its
        /// first delay and its period.
        /// </summary>
        private readonly int GC_TIME = 7;
        private Timer timerGC;

        static void Main()
        {
            ServiceBase categorizerService = new CategorizerWindowsService();
            categorizerService.ServiceName = "OUR SERVICE";

            ServiceBase.Run(categorizerService);
        }
 
        protected override void OnStart(string[] args)
        {
            BinaryClientFormatterSinkProvider cp = null;

            BinaryServerFormatterSinkProvider sp = new BinaryServerFormatterSinkProvider();
            // Full lets the binary formatter deserialize object references and delegates in calls
            // from clients, which Low would reject.
            sp.TypeFilterLevel = TypeFilterLevel.Full;

            System.Collections.IDictionary propReceive = new Hashtable();
            propReceive["port"] = gl.portTCP;
            // Accepts connections from the local machine only.
            propReceive["rejectRemoteRequests"] = true;
            propReceive["typeFilterLevel"] = TypeFilterLevel.Full;

            channel = new TcpChannel(propReceive, cp, sp);
            ChannelServices.RegisterChannel(channel, false);

            String       uri  = "ServiceCategorizer";
            // In Singleton mode, every client call is served by the same CategorizerFactoryImpl
            // instance.
            WellKnownObjectMode    mode = WellKnownObjectMode.Singleton;

            entry = new WellKnownServiceTypeEntry(typeof(CategorizerFactoryImpl), uri, mode);
            RemotingConfiguration.RegisterWellKnownServiceType(entry);

            //create timer
            timerGC = new System.Threading.Timer(functionForTimer, null, 1000 * GC_TIME * 60, 1000 * GC_TIME * 60);
        }

        private void functionForTimer(object state)
        {
            //garbage collector
            System.GC.Collect();
            // Waiting for finalizers and collecting again also reclaims objects whose finalizers
            // have just run, such as CategorizerServer instances.
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }
 
        protected override void OnStop()
        {
            ChannelServices.UnregisterChannel(channel);
        }
    }
}
