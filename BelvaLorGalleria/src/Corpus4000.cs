/*
 * Talks to a body-impedance meter over a serial line or an emulator, and turns its text replies
 * into impedance values. DoMeasure and FastSearchForBiaCorpus locate a meter through
 * connectToDevice: it opens a short-lived Comm connection, reads the firmware reply, and parses it
 * with analyseBiaMeasure into _corpus4000Info. The search tries remembered "Device;Port" entries
 * first, then every port, first for the new firmware and then for the old. StartMeasureSpectral
 * must run before any data arrives, because it creates _rawMeasureData; it then sends the start
 * command and polls flags. The DataReceived handler sets those flags while it gathers chunks and
 * parses them once "END" appears.
 */
using System;
using System.Linq;
using System.Management;
using System.Text;
using BelvaLor.Core;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;
using BelvaLor.Core.Logging;
using BelvaLor.Galleria.Definitions;
using System.Threading;
using BelvaLor.Devices;
using BelvaLor.Devices.Definitions;
using SerialPortCppLib;
using BelvaLor.Info;
using System.IO.Ports;
using BelvaLor.Galleria.Emulator;
using BelvaLor.Framework;

namespace BelvaLor.Galleria
{
    /// <summary>
    /// One instance owns one serial port and at most one emulator at a time. The flag fields below
    /// are written by the DataReceived handler, which SerialPort raises on a thread of its own, and
    /// polled by StartMeasureSpectral on the calling thread.
    /// </summary>
    public class Corpus4000 : IDisposable
    {
        #region member

        /// <summary>
        /// Replaced by a new instance in connectToDevice and again in analyseBiaMeasure, and set to
        /// null when parsing throws, so it can be null after a failed measurement.
        /// </summary>
        private Corpus4000Info _corpus4000Info;
        /// <summary>
        /// Holds every chunk received since the last StartMeasureSpectral; the whole buffer is
        /// re-read on each new chunk.
        /// </summary>
        private System.Text.StringBuilder _rawMeasureData;
        private string _fw = string.Empty;
        private string _comPort;

        private SerialPort _serialPort;
        private IEmulator _emulator;

        /// <summary>
        /// True only while the END branch of onDataReceived parses; StartMeasureSpectral keeps
        /// waiting while it is set.
        /// </summary>
        private bool _isAnalyzing;
        private bool _isReadyToAnalyze;
        /// <summary>
        /// Undefined selects the single-measurement parser analyseBiaMeasure; MultiMeasure and
        /// SpectralMeasure select analyseMeasureSpectral and the progress events.
        /// </summary>
        private MeasureMode _measureMode;
        /// <summary>
        /// Set to true only by the constructor, and only for Bod560; while it is false,
        /// validateChecksum returns without checking.
        /// </summary>
        private bool _doAnalyzeChecksum;
        private bool _foundMeter;
        /// <summary>
        /// Set on every received chunk and cleared in the finally block after END, so the wait loop
        /// also covers the gap before END arrives.
        /// </summary>
        private bool _hasDataToAnalyze;
        /// <summary>
        /// Result of analyseMeasureSpectral; null after a spectral parse that threw.
        /// </summary>
        private SMeasureInfo _sMeasure;
        string _testReceived = string.Empty;
        private readonly uint MAX_DURATION_TIME_IN_MS = 10000;

        #endregion member

        #region properties

        /// <summary>
        /// The last single-measurement result; null after a parse failure, and empty after a
        /// connection attempt that found no device.
        /// </summary>
        public Corpus4000Info Corpus4000Info
        {
            get { return _corpus4000Info; }
        }

        #endregion properties

        #region delegate

        /// <summary>
        /// Raised with the parsed result as sender: a Corpus4000Info for a single measurement, an
        /// SMeasureInfo for a spectral one, always with MeasureEventArgs(0, 0).
        /// </summary>
        public event MeasureEventHandler OnCorpus4000Measured;

        /// <summary>
        /// Raised once END arrives, before parsing, with the complete raw text as sender.
        /// </summary>
        public event EventHandler OnCorpusDataReceived;

        /// <summary>
        /// Raised on each chunk with every spectral line parsed so far as sender, so earlier lines
        /// are sent again in each growing collection.
        /// </summary>
        public event EventHandler OnSpectralDataReceived;

        #endregion delegate

        #region Constructor / Destructor

        /// <summary>
        /// Leaves the serial port and the port name null; DoMeasure and the search methods still
        /// work because they open their own Comm connection, but StartMeasureSpectral needs the
        /// other constructor.
        /// </summary>
        public Corpus4000()
        {
        }

        /// <summary>
        /// A port name equal to CommHelper.EMULATOR_PORT makes StartMeasureSpectral use an emulator
        /// instead of this port.
        /// </summary>
        public Corpus4000(string comPort, DevicesEnum meterType)
        {
            _comPort = comPort;
            if (meterType == DevicesEnum.Bod560)
            {
                _doAnalyzeChecksum = true;
            }
            // Created closed; StartMeasureSpectral opens it when needed. Meter types other than
            // the two below keep SerialPort's default settings.
            _serialPort = new SerialPort(comPort);

            if (meterType == DevicesEnum.Smartmeter3 ||
                meterType == DevicesEnum.Bod560)
            {
                // Smartmeter3 and Bod560 talk at 9600 baud with 7 data bits, odd parity, one stop
                // bit and no handshake.
                _serialPort.BaudRate = 9600;
                _serialPort.Parity = Parity.Odd;
                _serialPort.DataBits = 7;
                _serialPort.StopBits = StopBits.One;
                _serialPort.Handshake = Handshake.None;
            }
        }

        public void Dispose()
        {
            Logger.Instance.DebugWrite("Corpus4000.Dispose()");
            if (_serialPort != null)
            {
                CloseSerialPort();
                _serialPort.Dispose();
            }

            // Waits for pending finalizers, runs a full collection, then waits again, so
            // finalizers queued by that collection also finish before Dispose returns.
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion Constructor / Destructor

        #region methods

        /// <summary>
        /// Returns the CHK field as an integer, with the cast truncating toward zero, so "CHK: 264"
        /// gives 264. A line whose layout has no CHK leaves the field null, so only lines that
        /// carry one should be passed.
        /// </summary>
        public static Int32 GetChecksumFromLine(String line)
        {
            Int32 chk = 0;
            LineTuple tuple = GetLineTuple(line);
            if (null != tuple)
            {
                chk = (Int32)GetValueToKey(tuple.CHK);
            }

            return chk;
        }

        /// <summary>
        /// Splits a line into its fields by position after formatLine has joined each "Key:" to its
        /// value, so "RZ: 849.8" becomes the single field "RZ:849.8"; the "~" marks and runs of
        /// spaces between fields are no fields. The branch is chosen from
        /// markers in the raw line, and a line with fewer fields than its branch expects throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static LineTuple GetLineTuple(String line)
        {
            String lineFormated = formatLine(line);
            // Wraps the single line in an array so Select yields exactly one split array;
            // FirstOrDefault then returns the one tuple built from it.
            var el = new[] { lineFormated }
            .Select(s => s.Split(new[] { ' ', '~' }, StringSplitOptions.RemoveEmptyEntries));

            LineTuple lineTuple;
            // "ARG:" lines have three layouts: no leading F, a leading F with harmonics, or a
            // leading F without them. Lines naming RALB or RBLA without Arg have four fields, and
            // anything else uses the nine-field layout.
            if (line.ToUpper().Contains("ARG:"))
            {
                //1: F: 7569.4 Hz CH: RARB RZ: 849.8 ~ XC: -44.1 Arg: 3.0 <NA>
                //RARB RZ: 849.8 ~ XC: -44.1 Arg: 3.0 <NA>

                if (!line.ToUpper().StartsWith("F"))
                {
                    // Traced example: "RARB RZ: 849.8 ~ XC: -44.1 Arg: 3.0 <NA>" gives CH "RARB",
                    // RZ "RZ:849.8", XC "XC:-44.1" and Arg "Arg:3.0"; the trailing "<NA>" is
                    // ignored.
                    lineTuple = el.Select(x => new LineTuple
                        { CH = x[0], RZ = x[1], XC = x[2], Arg = x[3] }).FirstOrDefault();
                }
                else if (line.ToUpper().Contains("RH1"))
                {
                    // Ten fields: frequency, channel, RZ, XC and Arg, then the four harmonic
                    // values, with CHK at index 9.
                    lineTuple = el.Select(x => new LineTuple
                    {
                        F = x[0],
                        CH = x[1],
                        RZ = x[2],
                        XC = x[3],
                        Arg = x[4],
                        RH1 = x[5],
                        XH1 = x[6],
                        RH2 = x[7],
                        XH2 = x[8],
                        CHK = x[9]
                    }).FirstOrDefault();
                }
                else
                {
                    lineTuple = el.Select(x => new LineTuple
                        { F = x[0], CH = x[1], RZ = x[2], XC = x[3], Arg = x[4] }).
                        FirstOrDefault();
                }
            }
            else if (line.ToUpper().Contains("RALB") || line.ToUpper().Contains("RBLA"))
            {
                if (line.ToUpper().StartsWith("F"))
                {
                    lineTuple = el.Select(x => new LineTuple
                        { F = x[0], CH = x[1], RZ = x[2], XC = x[3] }).
                        FirstOrDefault();
                }
                else
                {
                    // Without a leading F, the field at index 0 is skipped, and the channel is
                    // taken from index 1.
                    lineTuple = el.Select(x => new LineTuple { CH = x[1], RZ = x[2], XC = x[3] }).
                        FirstOrDefault();
                }
            }
            else
            {
                // Nine fields without Arg: the harmonic values follow XC directly, and CHK sits at
                // index 8.
                lineTuple = el.Select(x => new LineTuple
                {
                    F = x[0],
                    CH = x[1],
                    RZ = x[2],
                    XC = x[3],
                    RH1 = x[4],
                    XH1 = x[5],
                    RH2 = x[6],
                    XH2 = x[7],
                    CHK = x[8]
                }).
                    FirstOrDefault();
            }
            return lineTuple;
        }

        /// <summary>
        /// Replace removes one space per colon per pass, so the loop repeats until no colon is
        /// followed by a space; "RZ:   849.8" needs three passes to become "RZ:849.8".
        /// </summary>
        private static String formatLine(string line)
        {
            String resultLine = line;

            while (0 <= resultLine.IndexOf(": "))
            {
                resultLine = resultLine.Replace(": ", ":");
            }

            return resultLine;
        }

        /// <summary>
        /// Takes the text after the first colon, so "RZ:849.8" gives 849.8 and "CHK:264" gives 264.
        /// Text without a colon throws IndexOutOfRangeException, and extra colons cut the value at
        /// the second one.
        /// </summary>
        public static double GetValueToKey(String keyVal)
        {
            String[] parts = keyVal.Split(':');
            String val = parts[1];

            return GetCorrectedValue(val);
        }

        public static double GetCorrectedValue(string val)
        {
            return (val.Replace('.', Sys.GetCommaSeperator()).ToDouble());
        }

        public void CloseSerialPort()
        {
            // Does nothing when there is no port or it is already closed; it is called from
            // Dispose and after every END in onDataReceived.
            Logger.Instance.DebugWrite("Corpus4000.CloseSerialPort()");
            if (null != _serialPort)
            {
                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                }
            }
        }

        /// <summary>
        /// DoMeasure
        /// </summary>
        /// <param name="port">in/out</param>
        /// <param name="device">in/out</param>
        /// <param name="timeout">timeout in sec</param>
        public bool DoMeasure(ref string port, ref DevicesEnum device, ref int timeout, bool doAutoSearch, CancellationToken cancellationToken)
        {
            // A missing port or an unknown device goes straight to a full search, which overwrites
            // both ref values with whatever it finds.
            if (string.IsNullOrEmpty(port) || device == DevicesEnum.Unknown)
            {
                return FastSearchForBiaCorpus(out port, out device, ref timeout, cancellationToken);
            }

            Logger.Instance.Write($"measuring on {port} on {device} with {timeout}sec timeout");
            var isNewFw = CommHelper.IsNewFirmware(device);
            // The firmware generation is derived from the device type, and the Comm connection is
            // built for that protocol.
            var ok = connectToDevice(ref port, ref device, isNewFw, cancellationToken, timeout);
            try
            {
                // If cancellation was requested during the first attempt, the first result is
                // returned without a retry or a search.
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch (Exception)
            {
                return ok;
            }

            // One retry, and only when the timeout was under 13 s: a 6 s failure is retried at 13
            // s, and the caller's timeout reads 13 afterwards through ref.
            if (!ok && timeout<13)
            {
                timeout = 13;
                Logger.Instance.Write($"increase timeout to {timeout}sec");
                Logger.Instance.Write($"measuring on {port} on {device} with {timeout}sec timeout");
                
                ok = connectToDevice(ref port, ref device, isNewFw, cancellationToken, timeout);
            }

            // The non-short-circuit & evaluates both operands, which for plain bools gives the
            // same result. The search runs only when requested and never for BiaVektor, and it
            // replaces port and device.
            if (!ok & doAutoSearch && device != DevicesEnum.BiaVektor)
            {
                return FastSearchForBiaCorpus(out port, out device, ref timeout, cancellationToken);
            }

            return ok;
        }

        bool connectToDevice(ref string port, ref DevicesEnum device, bool isNewFw, CancellationToken cancellationToken,
            int timeout = 6)
        {
            // Reset before each attempt, so an attempt that finds no device leaves an empty info
            // object rather than the previous result.
            _corpus4000Info = new Corpus4000Info();
            using (Comm comm = new Comm(isNewFw))
            {
                // The timeout is given in seconds and Comm expects milliseconds: 6 becomes 6000.
                comm.TimeoutForCommunication = timeout * 1000;
                comm.OnMessage += (msg, args) =>
                {
                    Console.WriteLine($"> {msg}");
                    Logger.Instance.Write($"> {msg}");
                };
                comm.OnDataReceived += (msg, args) =>
                {
                    var oldColor = Console.ForegroundColor;
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine($"> {msg}");
                    Console.ForegroundColor = oldColor;
                };
                if (comm.Connect(port, device, cancellationToken))
                {
                    Logger.Instance.Write("found device on " + port);

                    //get fw
                    var fw = CommHelper.FindFirmware(comm.AnsweringBuffer);
                    // BiaVektor keeps the type it was given. Any other device is replaced by the
                    // type derived from the firmware reply, and ref passes that type back up
                    // through DoMeasure or the search.
                    if (device != DevicesEnum.BiaVektor)
                    {
                        device = CommHelper.GetDeviceByFirmware(fw);
                    }

                    Logger.Instance.Write($"device is a {device}");
                    // Success means the reply parsed as a measurement, not just that the device
                    // answered; a connected device whose reply lacks END still yields false.
                    return analyseBiaMeasure(comm.AnsweringBuffer.ToUpper());
                }
            }

            return false;
        }

        /// <summary>
        /// Exceptions are logged and end the search with false. This includes "No serial port
        /// found" and the OperationCanceledException raised when a port scan is cancelled.
        /// </summary>
        public bool FastSearchForBiaCorpus(out string comportFound, out DevicesEnum device, ref int timeout, CancellationToken cancellationToken)
        {
            comportFound = "";
            device = DevicesEnum.Unknown;
            var found = false;
            try
            {
                found = fastSearchForBiaCorpus(out comportFound, out device, ref timeout, cancellationToken);
                // Same rule as in DoMeasure: one retry at 13 s when the first full search fails
                // with a shorter timeout.
                if (!found && timeout < 13)
                {
                    timeout = 13;
                    Logger.Instance.Write($"increase timeout to {timeout}sec");
                    found = fastSearchForBiaCorpus(out comportFound, out device, ref timeout, cancellationToken);
                    
                    return found;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Write(e.Message);
            }

            return found;
        }

        private bool fastSearchForBiaCorpus(out string comportFound, out DevicesEnum device, ref int timeout, CancellationToken cancellationToken)
        {
            Logger.Instance.DebugWrite("FastSearchForBiaCorpus...");
            comportFound = "";
            device = DevicesEnum.Unknown;

            // The new-firmware pass runs first and the old-firmware pass only if it found nothing;
            // each pass starts by retrying the remembered devices.
            comportFound = searchForComportWithDevice(true, ref device, ref timeout, cancellationToken);

            if (string.IsNullOrEmpty(comportFound))
            {
                comportFound = searchForComportWithDevice(false, ref device, ref timeout, cancellationToken);
            }

            if (!string.IsNullOrEmpty(comportFound))
            {
                Logger.Instance.DebugWrite("FastSearchForBiaCorpus... FOUND");

                //update last devices list....
                ConfigManager.CurrentConfig.LastDevices.Add(string.Format("{0};{1}", device, comportFound));


                return true;
            }

            return false;
        }

        private string searchForComportWithDevice(bool isNewFw, ref DevicesEnum device, ref int timeout, CancellationToken cancellationToken)
        {
            string[] portNames = CommHelper.GetPortNames();

            // Throwing here ends the search; FastSearchForBiaCorpus catches it and returns false.
            if (portNames.Length == 0)
            {
                Logger.Instance.DebugWrite("No serial port found!");
                throw new BelvaLorException("No serial port found!");
            }

            string lastport = string.Empty;
            // Remembered devices are probed with the firmware generation of their own stored type,
            // whatever isNewFw this pass uses.
            if (checkForLastDevices(ref lastport, ref device, ref timeout, cancellationToken))
            {
                return lastport;
            }

            foreach (var portName in portNames)
            {
                // Used only in the log text: "2" for the new firmware, "1" for the old.
                var fw = isNewFw ? "2" : "1";
                Logger.Instance.Write("searching for device on " + portName + " with FW" + fw);
                try
                {
                    // The foreach variable cannot be passed by ref, so a copy is passed; the port
                    // name itself is returned.
                    var port = portName;
                    // device is passed by ref, so a successful probe also sets the device found.
                    // An exception on one port is logged and the scan goes on to the next.
                    if (connectToDevice(ref port, ref device, isNewFw, cancellationToken, timeout))
                    {
                        return portName;
                    }
                }
                catch (Exception e)
                {
                    Logger.Instance.Write("searchForComportWithDevice: " + e.Message);
                }

                // Checked after each port; the exception leaves this method and ends the whole
                // search.
                cancellationToken.ThrowIfCancellationRequested();
                
            }

            return string.Empty;
        }

        private bool checkForLastDevices(ref string port, ref DevicesEnum device, ref int timeout, CancellationToken cancellationToken)
        {
            // Entries that do not split into exactly two parts are skipped. port and device are
            // written only for the first entry that connects and parses.
            foreach (string lastDevice in ConfigManager.CurrentConfig.LastDevices.GetMruAsList())
            {
                string[] parts = lastDevice.Split(';');
                if (parts.Length == 2)
                {
                    var dev = EnumUtil.ToEnum<DevicesEnum>(parts[0]);
                    var p = parts[1];
                    var isNewFw = CommHelper.IsNewFirmware(dev);
                    if (connectToDevice(ref p, ref dev, isNewFw, cancellationToken, timeout))
                    {
                        port = p;
                        device = dev;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends "s" for a spectral sweep and "x" for any other mode, then blocks until reception
        /// and analysis finish. Returns 1 on completion or -1 on error. The handler is subscribed
        /// once, however often it is called.
        /// </summary>
        public int StartMeasureSpectral(MeasureMode measureMode)
        {
            //clear last
            _measureMode = measureMode;
            // A new buffer discards chunks from the previous measurement; the handler appends to
            // this object.
            _rawMeasureData = new StringBuilder();
            _hasDataToAnalyze = false;

            int retVal = -1;

            // The ComPort setting CommHelper.EMULATOR_PORT measures with the meter's emulator.
            if (CommHelper.EMULATOR_PORT == _comPort)
            {
                // Undefined uses the emulator for single measurements; any other mode uses the
                // spectral one. A new emulator is made on each call, and the method returns at
                // once without waiting.
                _emulator = MeasureMode.Undefined == measureMode ? (IEmulator)new Corpus4000RxEmulator() : new Corpus4000SpectralEmulator();
                _emulator.OnDataReceived += onEmulatorDataReceived;
                _emulator.StartMeasure();
                return 1;
            }

            // Removing before adding keeps a single subscription however often this method runs on
            // the same instance.
            _serialPort.DataReceived -= onSerialDataReceived;
            _serialPort.DataReceived += onSerialDataReceived;

            try
            {
                //prepare
                if (!_serialPort.IsOpen)
                {
                    // The port must be opened here on every measurement, because onDataReceived
                    // closes it after END.
                    _serialPort.Open();
                }

                if (MeasureMode.SpectralMeasure == _measureMode)
                {
                    _serialPort.Write("s");
                }
                else
                {
                    _serialPort.Write("x");
                }

                //wait until device responds
                if (!_foundMeter)
                {
                    // While _foundMeter is false, the device gets 15 s to start sending; chunks
                    // are handled on the port's own thread during this sleep.
                    Thread.Sleep(15000);
                }

                Logger.Instance.DebugWrite("HasDataToAnalyze: " + _hasDataToAnalyze);
                Logger.Instance.DebugWrite("IsAnalyzing: " + _isAnalyzing);
                Logger.Instance.DebugWrite("Open: " + _serialPort.IsOpen);
                Logger.Instance.DebugWrite("Bytes: " + _serialPort.BytesToRead);

                // Polls every 2 s. The finally block after END clears both flags and closes the
                // port, so the next check ends the loop; without END, the loop runs as long as
                // data keeps arriving.
                while (_hasDataToAnalyze || _isAnalyzing || (_serialPort.IsOpen && 0 < _serialPort.BytesToRead))
                {
                    Thread.Sleep(2000);
                }

                retVal = 1;
            }
            catch
            {
                // Any failure, such as opening the port or writing the command, returns -1.
                retVal = -1;
            }

            return retVal;
        }

        #region Helpers methods

        private bool analyseBiaMeasure(String measure)
        {
            // Strips leading and trailing '?' characters before the checks.
            measure = measure.Trim('?');
            if (string.IsNullOrEmpty(measure))
                return false;

            // A reply whose first character is 'F' is not parsed here and yields false.
            if (measure[0] == 'F')
            {
                return false;
            }

            bool isAnalysed = false;

            try
            {
                _corpus4000Info = new Corpus4000Info();

                //replace "\n\r" by '@'
                measure = measure.Replace("\n\r", "@");

                Logger.Instance.DebugWrite("analyseBiaMeasure mearure = " + measure);

                // Without END anywhere in the text, the reply counts as incomplete and nothing is
                // parsed.
                if (!measure.ToUpper().Contains("END"))
                {
                    return false;
                }

                string[] measureLines = measure.Split('@');

                // Lines use the Vektor layout until a "VER x" line appears; any version other than
                // "1.0" switches to the Corpus layout for the rest of the reply.
                String version = "1.0";

                foreach (string line in measureLines)
                {
                    string cleanLine = line.Trim();

                    //leave if last line
                    if (cleanLine.ToUpper().Equals("END"))
                        break;

                    var isNewVersion = false;

                    if (Converter.IsNullOrEmpty(cleanLine))
                        continue;

                    string[] measureFragments = cleanLine.Split(' ');
                    int rz = 0;
                    int xc = 0;
                    double rh1 = 0;
                    double xh1 = 0;
                    double rh2 = 0;
                    double xh2 = 0;
                    string key = "";

                    if (cleanLine.ToUpper().StartsWith("VER"))
                    {
                        // The version is the second space-separated word: "VER 2.0" gives "2.0".
                        // The key stays empty, so this line sets no channel.
                        version = cleanLine.Split(' ')[1];
                    }
                    else if ("END" == cleanLine.ToUpper() || cleanLine.ToUpper().StartsWith("RX"))
                    {
                        // Lines starting with RX carry no channel values and are skipped.
                        continue;
                    }
                    else
                    {
                        switch (version)
                        {
                            case "1.0": // Vektor
                                {
                                    // Traced example: "RARB RZ: 849.8 ~ XC: -44.1" gives key
                                    // "RARB", and the values 849.8 and -44.1 are rounded by
                                    // CommercialRound to rz 850 and xc -44.
                                    rz = getValueToKeyFromLineAsInt(cleanLine, "Rz");
                                    xc = getValueToKeyFromLineAsInt(cleanLine, "Xc");
                                    key = cleanLine.Split(' ')[0].ToUpper();
                                }
                                break;
                            default: //Corpus
                                {
                                    // Values come from the positional fields of GetLineTuple
                                    // rather than from a key search, then rz and xc are rounded to
                                    // whole numbers.
                                    var lineTuple = GetLineTuple(cleanLine);
                                    isNewVersion = true;
                                    rz = getValueAsInt(GetValueToKey(lineTuple.RZ));
                                    xc = getValueAsInt(GetValueToKey(lineTuple.XC));

                                    try
                                    {
                                        // Layouts without harmonics leave RH1 to XH2 null, so
                                        // these reads throw and all four values become 0.
                                        rh1 = getValueAsInt(GetValueToKey(lineTuple.RH1));
                                        xh1 = getValueAsInt(GetValueToKey(lineTuple.XH1));
                                        rh2 = getValueAsInt(GetValueToKey(lineTuple.RH2));
                                        xh2 = getValueAsInt(GetValueToKey(lineTuple.XH2));
                                    }
                                    catch
                                    {
                                        rh1 = 0;
                                        xh1 = 0;
                                        rh2 = 0;
                                        xh2 = 0;
                                    }

                                    // The channel is the CH field, for example "RARB"; a channel
                                    // not handled below is ignored.
                                    key = lineTuple.CH;

                                    //calculate checksum
                                    validateChecksum(cleanLine);
                                }
                                break;
                        }

                        _corpus4000Info.Version = version;
                    
                    }

                    // Each channel fills its own Rz/Xc pair. A later line for the same channel,
                    // such as a second frequency, overwrites the earlier one. The harmonic values
                    // are stored only for Corpus-layout lines.
                    switch (key)
                    {
                        case "RARB":
                            _corpus4000Info.RzRARB = rz;
                            _corpus4000Info.XcRARB = xc;
                            //only Corpus new version
                            if (isNewVersion)
                            {
                                _corpus4000Info.SkinRARB.Rh1 = rh1;
                                _corpus4000Info.SkinRARB.Xh1 = xh1;
                                _corpus4000Info.SkinRARB.Rh2 = rh2;
                                _corpus4000Info.SkinRARB.Xh2 = xh2;
                            }

                            break;

                        case "RALA":
                            _corpus4000Info.RzRALA = rz;
                            _corpus4000Info.XcRALA = xc;
                            //only Corpus new version
                            if (isNewVersion)
                            {
                                _corpus4000Info.SkinRALA.Rh1 = rh1;
                                _corpus4000Info.SkinRALA.Xh1 = xh1;
                                _corpus4000Info.SkinRALA.Rh2 = rh2;
                                _corpus4000Info.SkinRALA.Xh2 = xh2;
                            }

                            break;

                        case "LALB":
                            _corpus4000Info.RzLALB = rz;
                            _corpus4000Info.XcLALB = xc;
                            //only Corpus new version
                            if (isNewVersion)
                            {
                                _corpus4000Info.SkinLALB.Rh1 = rh1;
                                _corpus4000Info.SkinLALB.Xh1 = xh1;
                                _corpus4000Info.SkinLALB.Rh2 = rh2;
                                _corpus4000Info.SkinLALB.Xh2 = xh2;
                            }

                            break;

                        case "RBLB":
                            _corpus4000Info.RzRBLB = rz;
                            _corpus4000Info.XcRBLB = xc;
                            //only Corpus new version
                            if (isNewVersion)
                            {
                                _corpus4000Info.SkinRBLB.Rh1 = rh1;
                                _corpus4000Info.SkinRBLB.Xh1 = xh1;
                                _corpus4000Info.SkinRBLB.Rh2 = rh2;
                                _corpus4000Info.SkinRBLB.Xh2 = xh2;
                            }

                            break;

                        case "RALB":
                            _corpus4000Info.RzRALB = rz;
                            _corpus4000Info.XcRALB = xc;
                            if (isNewVersion)
                            {
                                _corpus4000Info.SkinRALB.Rh1 = rh1;
                                _corpus4000Info.SkinRALB.Xh1 = xh1;
                                _corpus4000Info.SkinRALB.Rh2 = rh2;
                                _corpus4000Info.SkinRALB.Xh2 = xh2;
                            }

                            break;

                        case "RBLA":
                            _corpus4000Info.RzRBLA = rz;
                            _corpus4000Info.XcRBLA = xc;
                            if (isNewVersion)
                            {
                                _corpus4000Info.SkinRBLA.Rh1 = rh1;
                                _corpus4000Info.SkinRBLA.Xh1 = xh1;
                                _corpus4000Info.SkinRBLA.Rh2 = rh2;
                                _corpus4000Info.SkinRBLA.Xh2 = xh2;
                            }

                            break;
                    }
                }

                // True whenever no exception occurred, even if no line matched a channel.
                isAnalysed = true;
            }
            catch
            {
                // Any exception, including a checksum mismatch, leaves no partial result: the info
                // becomes null and the method returns false.
                _corpus4000Info = null;
            }

            return isAnalysed;
        }


        private void validateChecksum(String line)
        {
            // Stays 0 when checking is off, and a 0 read from the line is treated the same way: no
            // check.
            int receivedChecksum = 0; //no checksums for Vektor

            if (_doAnalyzeChecksum)
                receivedChecksum = GetChecksumFromLine(line);
            if (receivedChecksum == 0)
                return;

            // Parses the line again; all seven values below must be present, otherwise this throws
            // and the measurement is discarded.
            LineTuple lineTuple = GetLineTuple(line);
            double rz = GetValueToKey(lineTuple.RZ);
            double xc = GetValueToKey(lineTuple.XC);
            double arg = GetValueToKey(lineTuple.Arg);
            double rh1 = GetValueToKey(lineTuple.RH1);
            double xh1 = GetValueToKey(lineTuple.XH1);
            double rh2 = GetValueToKey(lineTuple.RH2);
            double xh2 = GetValueToKey(lineTuple.XH2);
            // The expected checksum is the sum of Mathematics.QuerSumme over RZ, XC, Arg and the
            // four harmonic values; the frequency and the channel are not included.
            int sumChecksum = Mathematics.QuerSumme(rz);
            sumChecksum += Mathematics.QuerSumme(xc);
            sumChecksum += Mathematics.QuerSumme(arg);
            sumChecksum += Mathematics.QuerSumme(rh1);
            sumChecksum += Mathematics.QuerSumme(xh1);
            sumChecksum += Mathematics.QuerSumme(rh2);
            sumChecksum += Mathematics.QuerSumme(xh2);

            // Only a positive received checksum is compared.
            if (0 < receivedChecksum && sumChecksum != receivedChecksum)
            {
                throw new BelvaLorException(
                    $"USB-Checksum is invalid (received: {receivedChecksum}, expected: {sumChecksum}).");
            }
        }

        private static int getValueAsInt(double value)
        {
            // Rounds to zero decimals with Mathematics.CommercialRound and then casts to int.
            return (int)Mathematics.CommercialRound(value, 0);
        }

        private static int getValueToKeyFromLineAsInt(String line, String key)
        {
            return (int)Mathematics.CommercialRound(getValueToKeyFromLine(line, key).ToDouble(), 0);
        }

        /// <summary>
        /// Reads the text from the key up to just before the next letter after the colon, so "RZ:
        /// 849.8 ~ XC:" gives "RZ: 849.8", the "~" left out. Returns 0 when the key is absent.
        /// </summary>
        private static double getValueToKeyFromLine(String line, String key)
        {
            double value = 0;

            // Finds the first case-insensitive occurrence of the key anywhere in the line, which
            // could also be inside a longer word.
            int index = line.ToUpper().IndexOf(key.ToUpper());
            if (-1 == index)
                return 0;

            // The colon is searched from the key's position onward, so colons in earlier fields
            // are skipped.
            int startTpKeyP = line.IndexOf(":", index);

            int endpKeyVal = 0;
            int i;
            for (i = startTpKeyP; i < line.Length; i++)
            {
                if (char.IsLetter(line[i]))
                {
                    // The value ends just before the first letter after the colon, for example the
                    // "X" of the next "XC:".
                    endpKeyVal = i - 1;
                    break;
                }
            }

            // With no letter after the colon, the value runs to the end of the line: "XC: -44.1"
            // at the end of a line gives -44.1.
            if (0 == endpKeyVal)
                endpKeyVal = line.Length;

            // The length is counted from the start of the key, so the substring keeps "KEY:",
            // which GetValueToKey then splits off.
            int lengValText = endpKeyVal - index;

            if (0 <= index && 0 < lengValText)
            {
                value = GetValueToKey(line.Substring(index, lengValText).TrimEnd(' ', '~'));
            }

            return value;
        }
        #endregion Helpers methods

        #region onSerialDataReceived

        private void onSerialDataReceived(Object sender, SerialDataReceivedEventArgs e)
        {
            // The sender here is the SerialPort itself, not a string, so onDataReceived reads the
            // text from _serialPort.
            this.onDataReceived(sender);
        }

        private void onEmulatorDataReceived(Object sender, EventArgs e)
        {
            this.onDataReceived(sender);
        }

        private void onDataReceived(Object sender)
        {
            _hasDataToAnalyze = true;
            // A string sender is used as the received text; any other sender makes the text come
            // from _serialPort.ReadExisting.
            string receivedData = sender as string ?? this._serialPort.ReadExisting();
            Logger.Instance.DebugWrite("Received: " + receivedData);
            _rawMeasureData.Append(receivedData);

            // The whole buffer is upper-cased and scanned again on every chunk, so END is found
            // even when it is split across chunks.
            String measure = _rawMeasureData.ToString().ToUpper();

            //check for spectral data
            if (MeasureMode.Undefined != _measureMode && 0 <= measure.IndexOf("F"))
            {
                var valCol = analyseMeasureSpectralProgress(measure);
                if (null != valCol && 0 < valCol.Count)
                {
                    fireOnSpectralDataReceived(valCol);
                }
            }

            //1: F:  7587.3 Hz  CH: RARB  RZ:  843.9 ~  XC:  -52.0  Arg:   3.5  <NA>
            //  104.7   -3.9  LM   1219.1   -6.6  CHK:  264
            //1: F:  7891.2 Hz  CH: RALA  RZ:  613.0 ~  XC:   -8.0  Arg:   0.7
            //  103.8   -0.7  LM    788.8   -1.0
            //2: F:   447.7 Hz  CH: RALB  RZ:  558.4 ~  XC:   -7.3  Arg:   0.7  <NA>
            //  106.2   -0.6  LM    701.6   -1.6 CHK: 61
            //2: F:   738.9 Hz  CH: RALB  RZ:  557.3 ~  XC:   -5.5  Arg:   0.6  <NA>
            //  105.5   -0.5  LM    698.4   -0.7  CHK: 59
            if (0 <= measure.IndexOf("END"))
            {
                _isAnalyzing = true;
                _isReadyToAnalyze = true;

                try
                {
                    fireOnCorpusDataReceived(_rawMeasureData.ToString());

                    if (MeasureMode.Undefined == _measureMode)
                    {
                        Logger.Instance.DebugWrite("starting analyseBiaMeasure()...");

                        // Gets the raw, not upper-cased, text; analyseBiaMeasure upper-cases it
                        // for its own checks.
                        if (analyseBiaMeasure(_rawMeasureData.ToString()))
                        {
                            Logger.Instance.DebugWrite("is Rx");
                            Logger.Instance.DebugWrite(_corpus4000Info.ToString());

                            this.OnCorpus4000Measured?.Invoke(_corpus4000Info,
                                new MeasureEventArgs(0, 0));

                            // Runs on the receiving thread after the event, so the wait loop's
                            // flags stay set for these 2 s.
                            Thread.Sleep(2000);
                        }
                    }
                    else if (MeasureMode.MultiMeasure == _measureMode || MeasureMode.SpectralMeasure == _measureMode)
                    {
                        Logger.Instance.DebugWrite("starting analyseMeasureSpectral()...");

                        if (analyseMeasureSpectral(_rawMeasureData.ToString()))
                        {
                            Logger.Instance.DebugWrite("is Spectral");

                            this.OnCorpus4000Measured?.Invoke(_sMeasure,
                                new MeasureEventArgs(0, 0));
                        }
                    }
                }
                finally
                {
                    // Runs even when parsing or a subscriber throws; clearing the flags and
                    // closing the port is what ends the wait loop in StartMeasureSpectral.
                    _isReadyToAnalyze = true;
                    _hasDataToAnalyze = false;
                    _isAnalyzing = false;
                    CloseSerialPort();
                }
            }
        }

        /// <summary>
        /// Null is skipped; the data travels as the event's sender.
        /// </summary>
        private void fireOnCorpusDataReceived(string data)
        {
            if (data == null)
                return;
            OnCorpusDataReceived?.Invoke(data, EventArgs.Empty);
        }

        private void fireOnSpectralDataReceived(SValueCollection data)
        {
            if (data == null)
                return;
            OnSpectralDataReceived?.Invoke(data, EventArgs.Empty);
        }

        /// <summary>
        /// After each line, reads the static properties of Corpus4000SpectralAnalyzer, so this
        /// parse and the progress parse share that state.
        /// </summary>
        private bool analyseMeasureSpectral(string measure)
        {
            bool isAnalysed = false;

            try
            {
                _sMeasure = new SMeasureInfo();
                // Cleared first, so a meter name from an earlier measurement is not copied into
                // this one.
                Corpus4000SpectralAnalyzer.MeterTypeName = "";
                //replace "\n\r" by '@'
                measure = measure.Replace("\n\r", "@");

                string[] measureLines = measure.Split('@');
                foreach (string line in measureLines)
                {
                    SValueInfo val = Corpus4000SpectralAnalyzer.GetValueFromLine(line);
                    if (null != val)
                    {
                        // Chk is zeroed for every value stored.
                        val.Chk = 0;
                        _sMeasure.SValues.Add(val);
                    }
                    else if (!Corpus4000SpectralAnalyzer.IsSummary && !string.IsNullOrEmpty(Corpus4000SpectralAnalyzer.MeterTypeName))
                    {
                        _sMeasure.MeterTypeName = Corpus4000SpectralAnalyzer.MeterTypeName;
                    }
                    else if (Corpus4000SpectralAnalyzer.IsSummary)
                    {
                        // ChMax selects one of four summary slots, 0 to 3; any other value is
                        // ignored.
                        switch (Corpus4000SpectralAnalyzer.ChMax)
                        {
                            case 0:
                                _sMeasure.PaMax0 = Corpus4000SpectralAnalyzer.PaMax;
                                _sMeasure.FMax0 = Corpus4000SpectralAnalyzer.FMax;
                                break;
                            case 1:
                                _sMeasure.PaMax1 = Corpus4000SpectralAnalyzer.PaMax;
                                _sMeasure.FMax1 = Corpus4000SpectralAnalyzer.FMax;
                                break;
                            case 2:
                                _sMeasure.PaMax2 = Corpus4000SpectralAnalyzer.PaMax;
                                _sMeasure.FMax2 = Corpus4000SpectralAnalyzer.FMax;
                                break;
                            case 3:
                                _sMeasure.PaMax3 = Corpus4000SpectralAnalyzer.PaMax;
                                _sMeasure.FMax3 = Corpus4000SpectralAnalyzer.FMax;
                                break;
                        }
                    }
                }

                isAnalysed = true;
            }
            catch
            {
                _sMeasure = null;
            }

            return isAnalysed;
        }

        /// <summary>
        /// Parses only complete lines: text after the last '@' may still be arriving, so "a@b@par"
        /// yields lines "a" and "b". Text with no '@' makes Substring throw, the result is null,
        /// and no event is raised.
        /// </summary>
        private static SValueCollection analyseMeasureSpectralProgress(string data)
        {
            SValueCollection list = new SValueCollection();

            try
            {
                String measure = data.Replace("\n\r", "@").Trim('?');
                var indexEnd = measure.LastIndexOf("@");
                String[] measureLines = measure.Substring(0, indexEnd).Split('@');
                foreach (string line in measureLines)
                {
                    SValueInfo val = Corpus4000SpectralAnalyzer.GetValueFromLine(line);
                    if (null != val)
                    {
                        list.Add(val);
                    }
                }
            }
            catch
            {
                list = null;
            }

            return list;
        }
        #endregion onSerialDataReceived
        #endregion methods
    }
}

//;variablen user:          user1 m 1 1 1975 178 75 86 83 0 1 0 0 0
//1: F: 7746.2 Hz  CH: RARB  RZ:  685.2 ~  XC:   -0.3  Arg:   0.7
//2: F:  278.4 Hz  CH: RARB  RZ:  559.1 ~  XC:   -5.0  Arg:   1.0
//1: F: 7593.7 Hz  CH: RALA  RZ:  545.4 ~  XC:    2.6  Arg:  -0.2
//2: F:  497.7 Hz  CH: RALA  RZ:  478.8 ~  XC:    0.7  Arg:   0.5
//1: F: 7855.8 Hz  CH: RALB  RZ:  541.6 ~  XC:    2.3  Arg:  -0.2
//2: F:  502.8 Hz  CH: RALB  RZ:  472.8 ~  XC:    0.9  Arg:   0.1
//1: F: 7592.7 Hz  CH: RBLA  RZ:  525.7 ~  XC:    4.7  Arg:  -0.5
//2: F:  517.4 Hz  CH: RBLA  RZ:  463.6 ~  XC:    1.1  Arg:   0.3
//1: F: 7890.2 Hz  CH: RBLB  RZ:  519.5 ~  XC:    4.4  Arg:  -0.4
//2: F:  508.7 Hz  CH: RBLB  RZ:  457.8 ~  XC:    1.7  Arg:  -0.1
//END
