/*
 * Empty marker type with no members and no localization data of its own.
 */
namespace QuaviNia.XTime.Spider.Localization;

public class SpiderResource
{
}
