using System;
using BelvaLor.Devices.Definitions;
using BelvaLor.Galleria;
using BelvaLor.Galleria.Definitions;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Measures with a Biacorpus meter through Corpus4000 and passes its events on: OnMeasured
	/// with the Corpus4000Info or SMeasureInfo as sender, OnSpectralDataReceived with the
	/// SValueCollection received so far.
	/// </summary>
	public class MeterController : IDisposable
	{
		private Corpus4000 _corpus4000;

		public event EventHandler OnMeasured;

		public event EventHandler OnSpectralDataReceived;

		public Corpus4000Info Corpus4000Info
		{
			get { return _corpus4000?.Corpus4000Info; }
		}

		/// <summary>
		/// The meters Corpus4000 talks to; the Galleria meters and the BIA spectrum device measure
		/// through the meter form.
		/// </summary>
		public static bool IsBiacorpus(DevicesEnum device)
		{
			switch (device)
			{
				case DevicesEnum.BiacorpusRX4000:
				case DevicesEnum.BiaVektor:
				case DevicesEnum.Smartmeter3:
				case DevicesEnum.Bod560:
				case DevicesEnum.Bsm:
				case DevicesEnum.BsmBdf:
					return true;
				default:
					return false;
			}
		}

		public static bool CanHandleSpectral(DevicesEnum device)
		{
			return device == DevicesEnum.BiacorpusRX4000;
		}

		/// <summary>
		/// The meters whose checksum the settings can require (Setting.IsChksumRequired).
		/// </summary>
		public static bool CanHandleChecksum(DevicesEnum device)
		{
			return device == DevicesEnum.Bsm || device == DevicesEnum.BsmBdf;
		}

		/// <summary>
		/// True when the meter's answer was received to its end.
		/// </summary>
		public bool StartSpectralMeasure(string comPort, DevicesEnum device, MeasureMode measureMode)
		{
			_corpus4000?.Dispose();
			_corpus4000 = new Corpus4000(comPort, device);
			_corpus4000.OnCorpus4000Measured += (sender, e) => OnMeasured?.Invoke(sender, e);
			_corpus4000.OnSpectralDataReceived += (sender, e) => OnSpectralDataReceived?.Invoke(sender, e);
			return 1 == _corpus4000.StartMeasureSpectral(measureMode);
		}

		public void Dispose()
		{
			_corpus4000?.Dispose();
		}
	}
}
