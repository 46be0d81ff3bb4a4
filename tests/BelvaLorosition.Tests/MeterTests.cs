/*
 * Tests the Corpus4000 meter code through its emulator, together with its line parsers. The
 * constructor sets the current directory to the test's base directory, where the emulator's answer
 * file is found, and Dispose restores it. EmulatorAnswers instead writes its own answer file under
 * a temp folder and moves the current directory there. The parsing tests feed single lines to
 * static methods and read the static summary fields they set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BelvaLor.BusinessLogic;
using BelvaLor.Core;
using BelvaLor.Devices;
using BelvaLor.Devices.Definitions;
using BelvaLor.Galleria;
using BelvaLor.Galleria.Definitions;
using BelvaLor.Info;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The meter through its emulator (ComPort setting "EMULATOR") and the parsing of its answers.
	/// </summary>
	public class MeterTests : IDisposable
	{
		/// <summary>
		/// Captured before the constructor body changes the directory, so Dispose can put the
		/// original back.
		/// </summary>
		private readonly string _directory = Environment.CurrentDirectory;

		public MeterTests()
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = _directory;
		}

		/// <summary>
		/// Lets the RX emulator answer with the given lines instead of its data file.
		/// </summary>
		private static void EmulatorAnswers(params string[] lines)
		{
			// Uses the folder of an ExchangeTests temp file as the root and builds data/Emulator
			// under it.
			string directory = Path.GetDirectoryName(ExchangeTests.TempFile("x", null, null));
			Directory.CreateDirectory(Path.Combine(directory, "data", "Emulator"));
			// Lines are joined with "\n\r", and the last one gets the same ending, so every line
			// ends alike.
			File.WriteAllText(Path.Combine(directory, "data", "Emulator", "output_rx_4000.txt"), string.Join("\n\r", lines) + "\n\r");
			// The current directory moves to that folder; Dispose restores the one saved at
			// construction.
			Environment.CurrentDirectory = directory;
		}

		private static Corpus4000 Measure(DevicesEnum device, bool expected)
		{
			string port = CommHelper.EMULATOR_PORT;
			// Port, device and timeout are passed by ref, so DoMeasure may change them; only its
			// boolean result is checked against the expectation.
			int timeout = 6;
			var corpus = new Corpus4000();
			Assert.Equal(expected, corpus.DoMeasure(ref port, ref device, ref timeout, false, CancellationToken.None));
			return corpus;
		}

		[Fact]
		public void EmulatedBiaMeasurementGivesTheValuesOfItsDataFile()
		{
			Corpus4000Info info = Measure(DevicesEnum.BiacorpusRX4000, true).Corpus4000Info;

			Assert.Equal("3.2", info.Version);
			Assert.Equal(850, info.RzRARB);
			Assert.Equal(-44, info.XcRARB);
			Assert.Equal(613, info.RzRALA);
			Assert.Equal(520, info.RzRBLB);
			Assert.Equal(542, info.RzLALB);
			Assert.Equal(-7, info.XcRALB);
			Assert.Equal(526, info.RzRBLA);
			Assert.Equal(-5, info.XcRBLA);
		}

		[Fact]
		public void EmulatedSpectralMeasurementGivesItsValueCollection()
		{
			var measured = new List<object>();
			var progress = new List<SValueCollection>();
			using (var meter = new MeterController())
			{
				// The measured event hands over the finished SMeasureInfo as sender, and the
				// progress event hands over the value collection gathered so far.
				meter.OnMeasured += (sender, e) => measured.Add(sender);
				meter.OnSpectralDataReceived += (sender, e) => progress.Add((SValueCollection)sender);
				Assert.True(meter.StartSpectralMeasure(CommHelper.EMULATOR_PORT, DevicesEnum.BiacorpusRX4000, MeasureMode.MultiMeasure));
			}

			SMeasureInfo measure = Assert.IsType<SMeasureInfo>(measured[0]);
			Assert.Equal(6, measure.SValues.Count);
			// Six values: the frequencies 5, 50 and 100 on channel 0, then the same three on
			// channel 1.
			Assert.Equal(new[] { 5, 50, 100, 5, 50, 100 }, measure.SValues.ConvertAll(v => v.F));
			Assert.Equal(new[] { 0, 0, 0, 1, 1, 1 }, measure.SValues.ConvertAll(v => v.Ch));
			Assert.Equal(530.4, measure.SValues[1].Rz);
			Assert.Equal(-47.9, measure.SValues[4].Xc);
			Assert.Equal(1219.1, measure.SValues[1].Rh2);
			Assert.Equal("RX4004M VER 3.2 ", measure.MeterTypeName);
			Assert.Equal(6.0, measure.PaMax0);
			Assert.Equal(50, measure.FMax0);
			Assert.Equal(5.7, measure.PaMax1);
			Assert.NotEmpty(progress);
			// The progress reports grow, so the last collection holds more values than the first.
			Assert.True(progress[progress.Count - 1].Count > progress[0].Count);
		}

		[Fact]
		public void LineFormatsAreReadByPosition()
		{
			// Parsing must still give 849.8 from "849.8" after ExchangeTests.German has run.
			ExchangeTests.German();
			// In the short form the channel name comes first and each value follows its key; "~"
			// and "<NA>" do not shift what is read.
			LineTuple shortForm = Corpus4000.GetLineTuple("RARB RZ: 849.8 ~ XC: -44.1 Arg: 3.0 <NA>");
			Assert.Equal("RARB", shortForm.CH);
			Assert.Equal(849.8, Corpus4000.GetValueToKey(shortForm.RZ));
			Assert.Equal(-44.1, Corpus4000.GetValueToKey(shortForm.XC));
			Assert.Equal(3.0, Corpus4000.GetValueToKey(shortForm.Arg));

			// The long form starts with F and CH, adds RH1, XH1, RH2 and XH2, and ends with a CHK
			// field read out as 71.
			LineTuple longForm = Corpus4000.GetLineTuple("F: 50.0 CH: RARB RZ: 849.8 XC: -44.1 ARG: 3.0 RH1: 104.7 XH1: -3.9 RH2: 1219.1 XH2: -6.6 CHK: 71");
			Assert.Equal(1219.1, Corpus4000.GetValueToKey(longForm.RH2));
			Assert.Equal(71, Corpus4000.GetChecksumFromLine("F: 50.0 CH: RARB RZ: 849.8 XC: -44.1 ARG: 3.0 RH1: 104.7 XH1: -3.9 RH2: 1219.1 XH2: -6.6 CHK: 71"));

			// This line yields a value with status Fail instead of an exception, with frequency 50
			// read from "F1:050" and channel 2.
			SValueInfo value = Corpus4000SpectralAnalyzer.GetValueFromLine("F1:050 CH:2 RZ:500.0 XC:-60.0 RH1:100.0 XH1:-5.0 RH2:1200.0 XH2:-6.0 CHK:0");
			Assert.Equal(SpectralMeasureStatus.Fail, value.Status);
			Assert.Equal(50, value.F);
			Assert.Equal(2, value.Ch);
			Assert.Equal(-60.0, value.Xc);

			// A summary line gives no value. Instead it sets the static IsSummary, ChMax, PaMax
			// and FMax, here to channel 3, 7.2 and 100.
			Assert.Null(Corpus4000SpectralAnalyzer.GetValueFromLine("CH:3 PA max 7.2 F=100kHz"));
			Assert.True(Corpus4000SpectralAnalyzer.IsSummary);
			Assert.Equal(3, Corpus4000SpectralAnalyzer.ChMax);
			Assert.Equal(7.2, Corpus4000SpectralAnalyzer.PaMax);
			Assert.Equal(100, Corpus4000SpectralAnalyzer.FMax);
		}

		[Fact]
		public void BadChecksumIsRefused()
		{
			// The same line is refused with CHK:30 and accepted with CHK:26, so the CHK field is
			// checked against the rest of the line.
			Assert.Throws<BelvaLorException>(() => Corpus4000SpectralAnalyzer.GetValueFromLine("F0050 CH:0 RZ:500.0 XC:-60.0 RH1:100.0 XH1:-5.0 RH2:1200.0 XH2:-6.0 CHK:30"));
			Assert.NotNull(Corpus4000SpectralAnalyzer.GetValueFromLine("F0050 CH:0 RZ:500.0 XC:-60.0 RH1:100.0 XH1:-5.0 RH2:1200.0 XH2:-6.0 CHK:26"));
		}

		[Fact]
		public void FirstFirmwareAnswersInVektorLines()
		{
			// Lines with the keys spelled "Rz" and "Xc" and no version line are accepted when the
			// device is BiaVektor.
			EmulatorAnswers("RARB Rz: 849.8 ~ Xc: -44.1", "RALB Rz: 558.4 Xc: -7.3", "END");
			Corpus4000Info info = Measure(DevicesEnum.BiaVektor, true).Corpus4000Info;

			// Values are rounded to whole numbers: 849.8 becomes 850, -44.1 becomes -44 and 558.4
			// becomes 558.
			Assert.Equal(850, info.RzRARB);
			Assert.Equal(-44, info.XcRARB);
			Assert.Equal(558, info.RzRALB);
		}

		[Fact]
		public void AnswerWithoutEndIsNoMeasurement()
		{
			// Without a closing END line, DoMeasure reports failure.
			EmulatorAnswers("VER 3.2", "RARB RZ: 849.8 ~ XC: -44.1 Arg: 3.0");
			Measure(DevicesEnum.BiacorpusRX4000, false);
		}

		[Fact]
		public void SecondFirmwareMustNameItsVersion()
		{
			// For the BiacorpusRX4000 a missing VER line fails the measurement, even with END
			// present.
			EmulatorAnswers("RARB RZ: 849.8 ~ XC: -44.1 Arg: 3.0", "END");
			Measure(DevicesEnum.BiacorpusRX4000, false);
		}

		[Fact]
		public void ChannelTheMeterDidNotDeliverStaysEmpty()
		{
			EmulatorAnswers("VER 3.2", "RARB RZ: 849.8 ~ XC: -44.1 Arg: 3.0", "END");
			Corpus4000Info info = Measure(DevicesEnum.BiacorpusRX4000, true).Corpus4000Info;

			Assert.Equal(850, info.RzRARB);
			// Channels absent from the answer keep the value 0.
			Assert.Equal(0, info.RzRALB);
			Assert.Equal(0, info.XcRBLA);
		}
	}
}
