/*
 * Holds a pairing of a fast and a slow disk together with a status for the pair. It is built
 * either directly or from a serialized backend record by looking up both disk ids in a supplied
 * disk list, and Serialize turns it back into that record with ids only. Equality and hashing
 * combine the id, both disks and the status. IncorrectStatusMessage maps the statuses to a
 * localized explanation, checking causes in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Localization.Languages;
using StorageCommon;
using StorageModel.SerializableObjects;
using Utils.Interfaces;

namespace StorageModel.Data
{
	/// <summary>
	///     Class contains information about a fast and slow disks pair
	/// </summary>
	public class DiskPair : IdentifiableElement, IEquatable< DiskPair >, ISerializable
	{
		public Disk SlowDisk { get; }

		public Disk FastDisk { get; }

		public NgsaDiskPairStatusDomain StatusMessage { get; }

		public bool IsValid => StatusMessage == NgsaDiskPairStatusDomain.Valid;

		/// <summary>
		///     System is located on fast (NVMe or SSD) disk, creation of new strg pool is not possible
		/// </summary>
		public bool FastContainsSystemComponents => StatusMessage == NgsaDiskPairStatusDomain.NoPairSystemOnFastError;

		public DiskPair( uint pairId, Disk fastDisk, Disk slowDisk, NgsaDiskPairStatusDomain ngsaDiskPairStatus ) : base( pairId )
		{
			FastDisk = fastDisk;
			SlowDisk = slowDisk;
			StatusMessage = ngsaDiskPairStatus;
		}

		// Initialize diskpair from backend serialized object data
		public DiskPair( IReadOnlyList< Disk > diskList, SerializableDiskPair diskPair ) : base( diskPair.Id )
		{
			// A missing id leaves the property null, while GetDiskPairInfo, Serialize and
			// IncorrectStatusMessage read members of both disks, so they expect both lookups to
			// succeed.
			SlowDisk = diskList.FirstOrDefault( e => e.Id == diskPair.SlowDiskId );
			FastDisk = diskList.FirstOrDefault( e => e.Id == diskPair.FastDiskId );
			StatusMessage = diskPair.StatusMessage;
		}

		public bool Equals( DiskPair other )
		{
			return other != null
			       && Equals( Id, other.Id )
			       && Equals( SlowDisk, other.SlowDisk )
			       && Equals( FastDisk, other.FastDisk )
			       && Equals( StatusMessage, other.StatusMessage );
		}

		public override bool Equals( object obj )
		{
			if( obj == null )
				return false;
			if( ReferenceEquals( this, obj ) )
				return true;
			// Comparing exact runtime types means an instance of a derived class never equals a
			// plain DiskPair, even with the same fields.
			if( obj.GetType() != GetType() )
				return false;
			return Equals( ( DiskPair )obj );
		}

		public override int GetHashCode()
		{
			// Each step multiplies by 397 before XOR-ing the next field, so the field order
			// matters, and a null disk contributes 0.
			return ( ( ( ( ( base.GetHashCode() * 397 ) ^ (SlowDisk?.GetHashCode() ?? 0) ) * 397 ) ^ ( FastDisk?.GetHashCode() ?? 0) ) * 397 ) ^ StatusMessage.GetHashCode();
		}

		public string GetDiskPairInfo()
		{
			return $"DiskPairInfo: SlowDiskId: {SlowDisk.Id}, "
			       + $"FastDiskId: {FastDisk.Id}, "
			       + $"Status: {StatusMessage}";
		}

		// Serialize this object to backend serializable disk pair
		public object Serialize()
		{
			return new SerializableDiskPair
			{
				FastDiskId = FastDisk.Id,
				SlowDiskId = SlowDisk.Id,
				StatusMessage = StatusMessage,
				Id = Id
			};
		}

		public string IncorrectStatusMessage
		{
			get
			{
				if( StatusMessage == NgsaDiskPairStatusDomain.NoPairSystemOnFastError ) {
					return Resources.SYSTEM_ON_FAST_ERROR_MSG;
				}

				if( StatusMessage == NgsaDiskPairStatusDomain.NoPairFastTooBigError ) {
					return Resources.FAST_DISK_IS_TOO_BIG;
				}

				// Per-disk checks run only after the two pair-level errors, so a pair with status
				// NoPairSlowDiskDynamic but a fast disk with a bad partition reports the partition
				// message.
				if( FastDisk.DiskFastStatus == NgsaDiskValidStatusDomain.NoValidBadPartition ||
				    SlowDisk.DiskSlowStatus == NgsaDiskValidStatusDomain.NoValidBadPartition ) {
					return Resources.INCORRECT_PARTITION_TYPE;
				}

				if( FastDisk.DiskFastStatus == NgsaDiskValidStatusDomain.NoValidTooSmallForFast ) {
					return Resources.FAST_DISK_IS_TOO_SMALL;
				}

				// These two statuses yield the same generic text as the final fallback.
				if( StatusMessage == NgsaDiskPairStatusDomain.NoPairIntegrationError ||
				    StatusMessage == NgsaDiskPairStatusDomain.NoPairNoMDMemberError ) {
					return Resources.UNKNOWN;
				}

				if( StatusMessage == NgsaDiskPairStatusDomain.NoPairSlowDiskDynamic) {
					return Resources.SLOW_DISK_DYNAMIC;
				}

				return Resources.UNKNOWN;
			}
		}
	}
}
