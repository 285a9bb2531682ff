/*
 * Talks to a host's telnet port to run one command and return its text output, and parses the
 * output of a "set" command into key-value pairs. DoCommand connects on port 23, discards the
 * greeting, sends the command and collects output until the shell prompt or a quiet period,
 * returning a task that completes only after the connection is closed. GetProperties calls
 * DoCommand and retries while the answer is too short or has no MAC_Address line. Failures inside
 * DoCommand become an empty string rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace TellaTor
{
    public class Telnet
    {
        /// <summary>
        /// Commands go out as ASCII ending in a single line feed; the caller keeps ownership of the
        /// stream.
        /// </summary>
        private static void SendCommand(NetworkStream stream, string command)
        {
            // Das Kommando in Bytes umwandeln
            Byte[] cmdBytes = Encoding.ASCII.GetBytes(command + "\n");

            stream.Write(cmdBytes, 0, cmdBytes.Length);
        }

        /// <summary>
        /// Reads until FinshedWhenMsWaited ms pass without new data, counted from the start while
        /// nothing was received. With allowEndWithShellGt it returns as soon as the text ends in the
        /// "shell&gt; " prompt, with the prompt removed. A read error returns an empty string.
        /// </summary>
        private static Task<string> GetTelnetAnswer(NetworkStream stream, int FinshedWhenMsWaited, bool allowEndWithShellGt = false)
        {
            // Polls DataAvailable in a loop instead of blocking on Read so the quiet-time check
            // can run, which keeps a thread busy until it returns.
            return Task.Factory.StartNew(() =>
            {
                string strAnswer = String.Empty;


                try
                {
                    Byte[] answer = new Byte[1000];
                    DateTime start = DateTime.Now;
                    while (true)
                    {
                        int bytesRead = 0;
                        if (stream.DataAvailable)
                        {
                            bytesRead = stream.Read(answer, 0, answer.Length);
                        }
                        if (bytesRead > 0)
                        {
                            start = DateTime.Now;
                            strAnswer += Encoding.ASCII.GetString(answer, 0, bytesRead);
                            if (!allowEndWithShellGt)
                                continue;
                            if (strAnswer.EndsWith("shell> "))
                            {
                                // Seven is the length of "shell> ".
                                strAnswer = strAnswer.Substring(0, strAnswer.Length - 7);
                                return strAnswer;
                            }

                        }
                        else
                        {
                            if (DateTime.Now.Subtract(start).TotalMilliseconds >= FinshedWhenMsWaited)
                            {
                                break;
                            }
                        }
                    }
                    return strAnswer;
                }
                catch
                {
                    return String.Empty;
                }
            });
        }

        /// <summary>
        /// Makes at most six attempts: the first call plus five retries, as tries exceeds 5 on the
        /// sixth failure and the returned task then faults with that exception.
        /// </summary>
        public static Task<IDictionary<string, string>> GetProperties(IPAddress ip)
        {

            int tries;
            IDictionary<string, string> result = null;
            Task<string> CallingSet = DoCommand(ip, "set");

            var resultTask = new TaskCompletionSource<IDictionary<string, string>>();


            tries = 0;

            Action<Task<string>> functionParse = null;

            functionParse = task =>
            {
                try
                {
                    // DoCommand swallows its errors, so Result does not throw here; a reply of
                    // five characters or fewer is treated as a failure and retried.
                    if (CallingSet.Result.Length <= 5)
                    {
                        tries++;
                        if (tries > 5)
                            throw new Exception("To often failed");

                        CallingSet = DoCommand(ip, "set");
                        // The retry chains this same lambda onto the new task, so retrying never
                        // blocks a thread.
                        CallingSet.ContinueWith(functionParse);
                        return;
                    }

                    string[] splitted = CallingSet.Result.Split('\n');
                    result = new Dictionary<string, string>();

                    bool foundMacAdress = false;
                    foreach (string s in splitted)
                    {
                        // Keeps the trimmed key and only the text between the first and second
                        // '=', so "A = b=c" stores "b"; a repeated key keeps its last value.
                        string[] inst = s.Split('=');
                        if (inst.Length >= 2)
                        {
                            string property = inst[0].Trim();
                            if (property == "MAC_Address")
                            {
                                foundMacAdress = true;
                            }
                            result[property] = inst[1].Trim();
                        }
                    }

                    if (!foundMacAdress)
                    {
                        tries++;
                        if (tries > 5)
                            throw new Exception("To often failed");

                        CallingSet = DoCommand(ip, "set");
                        CallingSet.ContinueWith(functionParse);
                        return;
                    }

                    resultTask.SetResult(result);
                }
                catch (Exception e)
                {
                    resultTask.SetException(e);
                }
            };

            CallingSet.ContinueWith(functionParse);
            return resultTask.Task;


        }


        public static Task<string> DoCommand(IPAddress ip, string command)
        {

            TcpClient tcp = null;
            NetworkStream stream = null;
            string resultText = String.Empty;


            // Created unstarted; starting it after the exchange makes its result the resultText
            // captured then, empty if anything failed.
            Task<string> resultTask = new Task<string>(() => { return resultText; });

            Action<IAsyncResult> waitForConnection = (ar) =>
            {
                // A connect reported as not completed starts the task with empty text.
                if (!ar.IsCompleted)
                {
                    resultTask.Start();
                    return;
                }
                try
                {
                    tcp.EndConnect(ar);

                    stream = tcp.GetStream();
                    // The greeting is read until 500 ms pass without data and discarded.
                    Task<string> beginString = GetTelnetAnswer(stream, 500, false);
                    beginString.Wait();


                    SendCommand(stream, command);

                    // Output is read until it ends in the prompt or 2 s pass without new data.
                    Task<string> commandAnswer = GetTelnetAnswer(stream, 2000, true);
                    commandAnswer.Wait();
                    resultText = commandAnswer.Result;

                }
                catch
                {

                }
                finally
                {
                    tcp.Close();
                }

                resultTask.Start();
            };


            Task.Factory.StartNew(() =>
            {
                tcp = new TcpClient();
                tcp.SendTimeout = 500;
                tcp.ReceiveTimeout = 500;
                var result = tcp.BeginConnect(ip, 23, null, null);
                // waitForConnection runs when the connect attempt completes; a refused connect
                // throws in EndConnect and yields empty text.
                Task.Factory.FromAsync(result, waitForConnection);
            });

            return resultTask;
        }

    }


}
