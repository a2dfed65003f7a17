/*
 * Builds and edits PreContentInfos bodies in memory. CreateAsync gives a new Id linked to the
 * pre-content, and neither method saves, so callers must persist the result themselves.
 */
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.Spider.Spider.Manager;

public class PreContentInfosManager : ITransientDependency
{
    public Task<PreContentInfos> CreateAsync(Guid preContentId, string content)
    {
        return UpdateAsync(new PreContentInfos { Id = Guid.NewGuid(), PreContentId = preContentId }, content);
    }

    public Task<PreContentInfos> UpdateAsync(PreContentInfos model, string content)
    {
        model.Content = content;
        return Task.FromResult(model);
    }
}
