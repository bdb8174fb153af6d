using Dorvitec.TIDataAccess;

namespace Dorvitec.TInterface
{
    /// <summary>
    /// A module of the host program. The host hands each module its application before showing it.
    /// </summary>
    public interface IMyModule
    {
        IMyApplication MyApplication { get; set; }
    }

    /// <summary>
    /// What the host program hands its modules: the database and the signed-in user.
    /// </summary>
    public interface IMyApplication
    {
        IDataAccess DataAccess { get; }
        string User { get; }
    }
}
