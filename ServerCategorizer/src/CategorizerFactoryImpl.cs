using ServerInterface;

namespace ServerCategorizer
{
    /// <summary>
    /// The well-known object of the service: every client gets a categorizer of its own.
    /// </summary>
    public class CategorizerFactoryImpl : CategorizerFactory
    {
        public override ICategorizerInterface GetCategorizerObj()
        {
            return new CategorizerServer();
        }
    }
}
