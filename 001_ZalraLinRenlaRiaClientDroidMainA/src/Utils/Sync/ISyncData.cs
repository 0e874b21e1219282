/*
 * A named sync step whose asynchronous Execute reports success as a bool.
 */
using System.Threading.Tasks;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync
{
public interface ISyncData
{
string Name { get; }
Task<bool> Execute();
}
}
