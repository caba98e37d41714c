/*
 * Integer codes passed to ExceptionServer; numbering starts at 1.
 */
using ServerInterface;

namespace ServerCategorizer
{
	enum CODE_ERROR
	{
		ErrorGeneral = 1,
		Protection = 2
	}
}
