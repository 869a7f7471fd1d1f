using System.Diagnostics;

namespace SyreTra.Common.Util
{
	/// <summary>
	/// Gets Initializes the Static Trace Switch
	/// </summary>
    internal class Defaults
	{
		/// <summary>
		/// This variable will hold the reference of the class Trace Switch 'TraceSwitch'
		/// </summary>
		internal static TraceSwitch traceSwitchUI =
			new TraceSwitch("EvolutionTraceSwitch", "SyreTra API Trace Switch", "Verbose");

        internal static TraceSwitch traceSwitchSDK =
			new TraceSwitch("EvolutionTraceSwitch", "SyreTra SDK Trace Switch", "Verbose");
		
		/// <summary>
		/// Gets the Trace Swtich Object for the class 'TraceSwitch'
		/// </summary>
		public static TraceSwitch TraceSwitchUI
		{
			get {return traceSwitchUI;}
		}


        /// <summary>
        /// Gets the Trace Swtich Object for the class 'TraceSwitch'
        /// </summary>
        public static TraceSwitch TraceSwitchSDK
        {
            get { return traceSwitchSDK; }
        }
	}
}
