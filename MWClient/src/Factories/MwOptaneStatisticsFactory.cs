/*
 * Produces the single optimization statistics record. Create reads the optimization info from the
 * static PsiSystemDataModel rather than through StorageDataProvider and, when it is present,
 * passes its three raw timestamps and the migration flag to GetStatistics. GetStatistics turns
 * each timestamp into a local DateTime and builds the record. Because GetStatistics is public and
 * static, raw values can be converted without a provider.
 */
using StorageModel;
using StorageModel.Data;
using System.Collections.Generic;
using PSI;

namespace MWClient.Factories
{
    public class MwOptaneStatisticsFactory : MwFactory, IStorageFactory<OptaneStatistics>
    {
        public MwOptaneStatisticsFactory(IStorageDataProvider storageDataProvider) : base(storageDataProvider)
        {
        }

        /// <summary>
        /// Always returns exactly one item; when no optimization info is available it is a default
        /// OptaneStatistics.
        /// </summary>
        public IEnumerable<OptaneStatistics> Create()
        {
            OptaneOptimizationInfo optimizationInfo = PsiSystemDataModel.GetOptimizationInfoData();
            var optaneStatistics = new OptaneStatistics();
            // is object is a null check, so a null info keeps the default instance built just
            // above.
            if(optimizationInfo is object)
            {
                optaneStatistics = GetStatistics(optimizationInfo.LastOptimizationStart, optimizationInfo.LastOptimizationEnd,
                optimizationInfo.OptimizationStart, optimizationInfo.IsMigrationInProgress);
            }
            

            return new List<OptaneStatistics> { optaneStatistics };
        }

        /// <summary>
        /// Inputs are seconds counted from OptaneMemoryMinDateTime, shifted to local time; for
        /// example 3600 gives that base plus one hour.
        /// </summary>
        public static OptaneStatistics GetStatistics(long lastOptimizationStart, long lastOptimizationEnd, long optimizationStart, bool isMigrationInProgress)
        {
            // Each of the three timestamps goes through the same two steps: add the seconds to the
            // shared base, then convert to local time.
            var utcLastOptimizationStart = StorageModel.Data.OptaneStatistics.OptaneMemoryMinDateTime.AddSeconds(lastOptimizationStart);
            var lastOptimizationStartDate = utcLastOptimizationStart.ToLocalTime();
            var utcLastOptimizationEnd = StorageModel.Data.OptaneStatistics.OptaneMemoryMinDateTime.AddSeconds(lastOptimizationEnd);
            var lastOptimizationEndDate = utcLastOptimizationEnd.ToLocalTime();
            var utcOptimizationStart = StorageModel.Data.OptaneStatistics.OptaneMemoryMinDateTime.AddSeconds(optimizationStart);
            var optimizationStartDate = utcOptimizationStart.ToLocalTime();

            // The first constructor argument is always 0 here; note that the current optimization
            // start comes before the last start and end, unlike the parameter order.
            return new OptaneStatistics(0, optimizationStartDate, lastOptimizationStartDate, lastOptimizationEndDate, isMigrationInProgress);
        }
    }
}
