namespace InterLayer.BaseClasses
{
    /// <summary>
    /// Some helper class for Creatre/EditVariable, because it is hard to push something into object
    /// if we dont know what exactly we are doing. So we place entity type and entity next to it
    /// </summary>
    public class EntityDependedConnections
    {
        public EntityType EntityType { get; set; }

        public RawDataSetsBaseObject Entity { get; set; }

        public EntityDependedConnections() { }
        public EntityDependedConnections(EntityType entityType, RawDataSetsBaseObject entity)
        {
            EntityType = entityType;
            Entity = entity;
        }
    }
}
