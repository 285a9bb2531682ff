/*
 * Checks the library's rules directly, with no program running: Telnet property parsing and
 * retries against small local peers, address ranges for the scan, and sequence repetition.
 * ServeTelnet stands in for a device's Telnet server, replying per connection so a test can count
 * how often the client reconnected.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TellaTor;
using Xunit;

namespace ConnectionTool.Tests
{
    public class RuleTests
    {
        /// <summary>A Telnet peer on port 23 whose n-th connection gets the n-th reply (the last one after that).</summary>
        private static Func<int> ServeTelnet(string address, params string[] replies)
        {
            var listener = new TcpListener(IPAddress.Parse(address), 23);
            listener.Start();
            int served = 0;
            new Thread(() =>
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                        // Sends a greeting and prompt before reading the command line.
                        writer.Write("greeting\r\nshell> ");
                        new StreamReader(client.GetStream()).ReadLine();
                        // Zero-based number of this connection among those that sent a command.
                        int n = Interlocked.Increment(ref served) - 1;
                        // Math.Min keeps the last reply: with two replies, connection five gets
                        // the second.
                        writer.Write(replies[Math.Min(n, replies.Length - 1)] + "shell> ");
                    }
                }
            }) { IsBackground = true }.Start();
            return () => served;
        }

        [Fact]
        public void TelnetGetProperties_ParsesKeyValueLinesAndRetriesRepliesWithoutMacAddress()
        {
            // The first reply lacks MAC_Address, forcing a retry; in the second, spaces are
            // trimmed, the key-value pair before a second equals sign is kept, and a line without
            // one is dropped.
            Func<int> served = ServeTelnet("127.0.0.20", "IP=1.2.3.4\r\n", " MAC_Address = aa:bb \r\nIP=1.2.3.5=x\r\nno pair\r\n");
            var properties = Telnet.GetProperties(IPAddress.Parse("127.0.0.20")).Result;
            Assert.Equal(2, served());
            Assert.Equal("aa:bb", properties["MAC_Address"]);
            Assert.Equal("1.2.3.5", properties["IP"]);
            Assert.Equal(2, properties.Count);

            served = ServeTelnet("127.0.0.21", "IP=1.2.3.4\r\n");
            // A peer that never reports a MAC address faults the task after six connections.
            Assert.Throws<AggregateException>(() => Telnet.GetProperties(IPAddress.Parse("127.0.0.21")).Wait());
            Assert.Equal(6, served());

            // A peer that accepts but never answers ends the command with an empty reply.
            var silent = new TcpListener(IPAddress.Parse("127.0.0.22"), 23);
            silent.Start();
            var command = Telnet.DoCommand(IPAddress.Parse("127.0.0.22"), "set");
            Assert.True(command.Wait(10000));
            Assert.Equal("", command.Result);
            silent.Stop();
        }

        [Fact]
        public void GetAdressesToPingFromRange_CountsAcrossOctetsAndYieldsNothingForAReversedRange()
        {
            // Counting runs across the third octet, from .0.255 on to .1.0.
            var range = BruteForceDetection.GetAdressesToPingFromRange(IPAddress.Parse("192.168.0.254"), IPAddress.Parse("192.168.1.1"));
            Assert.Equal(new[] { "192.168.0.254", "192.168.0.255", "192.168.1.0", "192.168.1.1" }, range.Select(a => a.ToString()));
            Assert.Empty(BruteForceDetection.GetAdressesToPingFromRange(IPAddress.Parse("10.0.0.2"), IPAddress.Parse("10.0.0.1")));
        }

        [Fact]
        public void NTimes_RepeatsTheWholeSequence()
        {
            // The whole sequence is repeated, not each element: 1,2 three times, not 1,1,1,2,2,2.
            Assert.Equal(new[] { 1, 2, 1, 2, 1, 2 }, BruteForceDetection.nTimes(new[] { 1, 2 }, 3));
        }
    }
}
