/*
 * Stand-in for the project-file part of Velvario.MPPPCL, a library that no package registry
 * serves. The spin boxes only hand an MPPFile to their validators and read the parsed Duration.
 */
namespace Velvario.MPPPCL.Mpp
{
    /// <summary>
    /// The project file the duration and lag validators are built from; the stand-in validators
    /// need nothing of it.
    /// </summary>
    public class MPPFile
    {
    }

    public enum MPPResourceTypeEnum
    {
        MPP_RESOURCE_TYPE_MATERIAL,
        MPP_RESOURCE_TYPE_COST
    }

    /// <summary>
    /// A unit of time by its singular and plural names; both are null for a bare number.
    /// </summary>
    public class DurationTimeUnits
    {
        public DurationTimeUnits(string singularTimeUnit, string pluralTimeUnit)
        {
            SingularTimeUnit = singularTimeUnit;
            PluralTimeUnit = pluralTimeUnit;
        }

        public string SingularTimeUnit { get; private set; }
        public string PluralTimeUnit { get; private set; }
    }

    public class Duration
    {
        public Duration(float time, DurationTimeUnits timeUnit)
        {
            Time = time;
            TimeUnit = timeUnit;
        }

        public float Time { get; private set; }
        public DurationTimeUnits TimeUnit { get; private set; }
    }
}
