// Stand-in for the framework's interfaces, which no registry serves. They hold no members, since
// nothing calls one.
namespace VelraTro.Http.Client
{
    public interface IClient { }
}

namespace VelraTro.Model
{
    public interface IScoped { }
    public interface IDependency { }
    public interface IResponse { }
}
