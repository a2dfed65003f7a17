/*
 * Thrown for missing records; PreContentsManager passes "sourceSiteId", giving "Data not exists:
 * sourceSiteId".
 */
using Volo.Abp;

namespace QuaviNia.XTime.Site.Exceptions;

public class DataNotExistsErrorException : AbpException
{
    public DataNotExistsErrorException(string name)
        : base($"Data not exists: {name}")
    {
    }
}
