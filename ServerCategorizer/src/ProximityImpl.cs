/*
 * Builds a ProximityInfo pair of category id and proximity score, either from a CategoryProximity
 * result or from raw values. It converts implicitly to ProximityInfo, so it can be returned where
 * that interface type is expected.
 */
using GalroTia.Renlatec;
using ServerInterface;

namespace ServerCategorizer
{
	public class ProximityImpl
	{
        ProximityInfo info;

        public ProximityImpl(CategoryProximity proximity)
			
		{
            info = new ProximityInfo(proximity.CategoryID, proximity.Proximity);
		}

        public ProximityImpl(int idCategory, double proximity)
		{
            info = new ProximityInfo(idCategory, proximity);
		}

        public static implicit operator ProximityInfo(ProximityImpl obj)
		{
            return obj.info;
		}
	}

}
