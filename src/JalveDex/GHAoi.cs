/*
 * Server-side interest management that groups spawned network identities by the Unity scene they
 * are in and limits each object's observers to the players of the gameplay in that scene.
 * OnSpawned and OnDestroyed keep two maps in step: each scene to its objects, and each object to
 * its last known scene. Each LateUpdate moves objects whose scene changed, and marks scenes dirty
 * for moves, removals or a set gameplay status flag. It then rebuilds observers for every dirty
 * scene and empties the dirty set. OnRebuildObservers picks observers by the room's gameplay
 * status, so a status change reaches clients only through this rebuild.
 */
using Mirror;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace JalveDex
{
    public class GHAoi : InterestManagement
    {
        /// <summary>
        /// Scene to the identities registered in it, kept as the reverse of lastObjectScene so that
        /// rebuilding a scene walks only its own objects.
        /// </summary>
        private readonly Dictionary<Scene, HashSet<NetworkIdentity>> sceneObjects = new Dictionary<Scene, HashSet<NetworkIdentity>>();
        /// <summary>
        /// Scene each identity was in at spawn or at the last LateUpdate check; comparing it with
        /// the current scene is how moves are detected.
        /// </summary>
        private readonly Dictionary<NetworkIdentity, Scene> lastObjectScene = new Dictionary<NetworkIdentity, Scene>();
        /// <summary>
        /// Scenes whose observers must be rebuilt at the end of the current LateUpdate.
        /// </summary>
        private HashSet<Scene> dirtyScenes = new HashSet<Scene>();

        [ServerCallback]
        public override void OnSpawned(NetworkIdentity identity)
        {
            if (!NetworkServer.active)
            {
                return;
            }
            Scene scene = identity.gameObject.scene;
            lastObjectScene[identity] = scene;

            if (!sceneObjects.TryGetValue(scene, out HashSet<NetworkIdentity> objects))
            {
                objects = new HashSet<NetworkIdentity>();
                sceneObjects.Add(scene, objects);
            }
            objects.Add(identity);
        }



        [ServerCallback]
        public override void OnDestroyed(NetworkIdentity identity)
        {
            if (!NetworkServer.active)
            {
                return;
            }
            if (lastObjectScene.TryGetValue(identity, out Scene scene))
            {
                lastObjectScene.Remove(identity);
                if (sceneObjects.TryGetValue(scene, out HashSet<NetworkIdentity> objects))
                {
                    // can be null if scene was unloaded
                    if (objects.Remove(identity))
                    {
                        // Only a real removal marks the scene dirty, so the scene's remaining
                        // objects get their observers rebuilt.
                        dirtyScenes.Add(scene);
                    }
                }
            }
        }


        [ServerCallback]
        void LateUpdate()
        {
            if (!NetworkServer.active)
            {
                return;
            }
            // find dirty scenes (scenes with moved objects)
            foreach (NetworkIdentity identity in NetworkServer.spawned.Values)
            {
                // Identities that were never registered through OnSpawned are skipped.
                if (lastObjectScene.TryGetValue(identity, out Scene lastScene))
                {
                    Scene currentScene = identity.gameObject.scene;
                    if (currentScene != lastScene)
                    {
                        // Both scenes become dirty, because the old one loses the object and the
                        // new one gains it.
                        dirtyScenes.Add(lastScene);
                        dirtyScenes.Add(currentScene);

                        sceneObjects[lastScene].Remove(identity);

                        lastObjectScene[identity] = currentScene;
                        if (!sceneObjects.ContainsKey(currentScene))
                        {
                            sceneObjects.Add(currentScene, new HashSet<NetworkIdentity>());
                        }
                        sceneObjects[currentScene].Add(identity);
                    }
                }
            }
            
            foreach (var sceneObject in sceneObjects)
            {
                var scene = sceneObject.Key;

                var owner = GamePlay.GetOwner(scene);
                if (owner == null) continue;
                
                // A set gameplay status flag forces a rebuild even when nothing moved, because
                // OnRebuildObservers decides visibility by that status.
                bool isGamePlayStatusDirty = owner.m_room.m_pRoomNetworkEntity.IsGamePlayStatusDirty;
                if (isGamePlayStatusDirty)
                {
                    dirtyScenes.Add(scene);
                }
            }

            // rebuild all dirty scenes
            foreach (Scene scene in dirtyScenes)
            {
                RebuildSceneObservers(scene);
            }

            // The set is cleared after all rebuilds, so the next frame starts with no dirty
            // scenes.
            dirtyScenes.Clear();
        }

        private void RebuildSceneObservers(Scene scene)
        {
            // get scene objects
            HashSet<NetworkIdentity> objects = sceneObjects[scene];

            // rebuild all of them
            foreach (NetworkIdentity identity in objects)
            {
                if (identity != null)
                {
                    // Initialize is false here, which is the call for an object that is already
                    // spawned.
                    NetworkServer.RebuildObservers(identity, false);
                }
            }

            var owner  = GamePlay.GetOwner(scene);
            if (owner == null)
            {
                return;
            }
            // The flag is cleared only after every object in the scene has been rebuilt, so
            // LateUpdate does not mark this scene again next frame unless the flag is set again.
            owner.m_room.m_pRoomNetworkEntity.ClearGamePlayStatusDirty();
        }

        /// <summary>
        /// OnCheckObserver 检查多重同场景
        /// </summary>
        public override bool OnCheckObserver(NetworkIdentity identity,NetworkConnectionToClient newObserver)
        {
            // When a single connection is checked, the object is visible exactly when both are in
            // the same Unity scene, whatever the gameplay status.
            var identitySceneName = identity.gameObject.scene;
            var newObserverSceneName = newObserver.identity.gameObject.scene;
            bool isVisible = identitySceneName == newObserverSceneName;
            return isVisible;
        }

        public override void OnRebuildObservers(NetworkIdentity identity,HashSet<NetworkConnectionToClient> newObservers)
        {
            var identityScene = identity.gameObject.scene;

            // Objects in a scene this class never registered get no observers.
            if (!sceneObjects.TryGetValue(identityScene, out var sceneObjectsHash))
                return;

            var gamePlay = Fun.GetGamePlay(identity.gameObject);
            if (gamePlay == null)
                return;
            var GameplayPlayers = gamePlay.m_players;
            var gamePlayStatus = gamePlay.m_room.m_pRoomNetworkEntity.m_gamePlayStatus;
            foreach (var GameplayPlayer in GameplayPlayers)
            {
                var partner = GameplayPlayer.Value;
                var conn = partner.playerNetworkEntity.connectionToClient;
                if (conn == null) continue;
                
                // Objects carrying BattleRoomNetworkEntity are visible to every connected gameplay
                // player in every gameplay status.
                if (Fun.TryGetComponent<BattleRoomNetworkEntity>(identity))
                {
                    newObservers.Add(conn);
                    continue;
                }

                // Other objects are shown only while the status is GameStart or RpcOnGameFinished;
                // in any other status they get no observers from this loop.
                if (gamePlayStatus == GamePlayStatus.GameStart || gamePlayStatus == GamePlayStatus.RpcOnGameFinished)
                {
                    newObservers.Add(conn);
                }
            }
        }
    }
}
