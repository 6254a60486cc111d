// Stand-in for MassTransit 2.x's NHibernate integration: a saga repository over the session
// factory that the container hands in (sagas are mapped by the program's own FluentNHibernate maps).
using MassTransit.Saga;
using NHibernate;

namespace MassTransit.NHibernateIntegration.Saga
{
    public class NHibernateSagaRepository<TSaga> : ISagaRepository<TSaga> where TSaga : class, ISaga
    {
        public NHibernateSagaRepository(ISessionFactory sessionFactory)
        {
            SessionFactory = sessionFactory;
        }

        public ISessionFactory SessionFactory { get; }
    }
}
