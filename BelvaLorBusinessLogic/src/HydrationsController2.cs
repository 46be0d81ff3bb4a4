using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// How far the hydration of the fat-free mass lies from its reference, 73.2 % (Wang Z et al.
	/// Hydration of fat-free body mass: review and critique of a classic body-composition constant.
	/// Am J Clin Nutr 1999;69:833-841), which holds for women and men alike.
	/// </summary>
	public class HydrationsController2
	{
		private const double REFERENCE_HYDRATION = 73.2;

		private readonly SexEnum _sex;

		public HydrationsController2(SexEnum sex)
		{
			_sex = sex;
		}

		/// <summary>
		/// relation: the deviation in per mille of the fat-free mass (ffmHydration 78.2 % gives +50).
		/// False without a body cell mass or a hydration.
		/// </summary>
		public bool Calculate(double bcm, double ffmHydration, ref double relation)
		{
			if (0 >= bcm || 0 >= ffmHydration)
				return false;

			relation = (ffmHydration - REFERENCE_HYDRATION) * 10;
			return true;
		}
	}
}
