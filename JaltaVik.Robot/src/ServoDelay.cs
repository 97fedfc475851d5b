/*
 * A timed pause step: ProcessInterval is its length in milliseconds, and ProcessRatio is fixed at
 * 100. Caption and Description both show the interval; Description uses the public static
 * DescriptionFormat, so changing that pattern affects every instance.
 */
using System.Xml.Serialization;
using BrightJade;
namespace JaltaVik.Robot
{
    public class ServoDelay : WritableCommand
    {
        public override ModelKey ID { get; set; }

        public override string Caption
        {
            get
            {
                return string.Format("Delay {0} ms", ProcessInterval);
            }
        }

        public override ServoCommandType CommandType
        {
            get { return ServoCommandType.Delay; }
        }

        public override int ProcessInterval
        {
            get;


            set;
        }

        public override int ProcessRatio
        {
            get { return 100; }
        }

        public static string DescriptionFormat = "Delay {0} ms.";
        public override string Description
        {
            get
            {
                return string.Format(DescriptionFormat, ProcessInterval);
            }
        }

        public ServoDelay()
        {

        }
        public ServoDelay(int delayTime)
        {
            // The key is built from the starting delay, and it keeps that value even if
            // ProcessInterval is set to something else later.
            ID = new ModelKey(delayTime);
            ProcessInterval = delayTime;
        }
    }
}
