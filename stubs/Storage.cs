// Stand-in for XNA's Microsoft.Xna.Framework.Storage (StorageDevice, StorageContainer), which MonoGame
// dropped and no package serves. Only the members the game calls: the game keeps its saves in the
// program's own folder (AppContext.BaseDirectory), so a device and a container are just handles.
using System;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public static StorageDevice ShowStorageDeviceGuide()
        {
            return new StorageDevice();
        }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(titleName);
        }
    }

    public class StorageContainer : IDisposable
    {
        public StorageContainer(string titleName)
        {
            TitleName = titleName;
        }

        public string TitleName { get; private set; }

        public void Dispose()
        {
        }
    }
}
