// Working replacement for Entitas' Unity bridge (Entitas.Unity): the component that links a
// GameObject to the entity it shows, keeping the entity retained while linked.
using UnityEngine;

namespace Entitas.Unity
{
    public class EntityLink : MonoBehaviour
    {
        // Not serialized: a copy made by Instantiate starts unlinked.
        private IEntity _entity;

        public IEntity entity => _entity;

        public void Link(IEntity entity)
        {
            if (_entity != null)
                throw new EntitasException("EntityLink of " + name + " is already linked to " + _entity + "!",
                    "Unlink it first.");
            _entity = entity;
            _entity.Retain(this);
        }

        public void Unlink()
        {
            if (_entity == null)
                throw new EntitasException("EntityLink of " + name + " is not linked to an entity!",
                    "Link it before unlinking it.");
            _entity.Release(this);
            _entity = null;
        }
    }

    public static class EntityLinkExtension
    {
        public static EntityLink GetEntityLink(this GameObject gameObject) => gameObject.GetComponent<EntityLink>();

        /// <summary>Adds the EntityLink when the GameObject has none yet.</summary>
        public static EntityLink Link(this GameObject gameObject, IEntity entity)
        {
            var link = gameObject.GetEntityLink() ?? gameObject.AddComponent<EntityLink>();
            link.Link(entity);
            return link;
        }

        public static void Unlink(this GameObject gameObject) => gameObject.GetEntityLink().Unlink();
    }
}
