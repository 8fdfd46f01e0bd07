/*
 * Connects to a SignalR hub at the endpoint's updates path and turns its "UpdateMessage" calls
 * into typed .NET events. Each call carries an event type number, an optional project id and a
 * JSON payload. A call first passes the project filter in IsEnabled, then ParseMessage
 * deserializes it and raises one specific event, and then AllEvents raises it again; a failure in
 * parsing or in a specific handler goes to AllFailedMessages instead. Status and
 * ConnectionStatusUpdated publish connection state. After a close, the client keeps restarting
 * after random delays until Disconnect or Dispose sets the stop flag, and after each successful
 * start a bound IHubConnectionUpdater receives the connection id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using JalleZa.Api.Messages;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;

namespace JalleZa.Api
{
    /// <summary>
    /// One instance owns one HubConnection, built in a constructor before Initialize runs.
    /// Subscribers attach to the typed events, to AllEvents or AllFailedMessages, and then call
    /// Connect or ConnectAsync. Disposing the client disposes the hub connection.
    /// </summary>
    public class RealTimeClient: IDisposable
    {
        /// <summary>
        /// Null until BindClient is called; UpdateConnectionId skips the push while it is null, so
        /// binding late means the id arrives only with the next successful start.
        /// </summary>
        private IHubConnectionUpdater _connectionIdUpdater;
        /// <summary>
        /// Written on the caller's thread by ConnectAsync, DisconnectAsync and Dispose, and read by
        /// the restart loop in the Closed handler on another thread; volatile makes sure the loop
        /// sees the latest value after each delay.
        /// </summary>
        private volatile bool _stopped;

        /// <summary>
        /// Used by every case of ParseMessage to turn the JSON payload into the message type that
        /// case expects.
        /// </summary>
        public static T FromJson<T>(string data)
        {
            // A new settings object is built on each call; PreserveReferencesHandling.Objects lets
            // Json.NET resolve $id/$ref metadata when a payload contains it. Malformed JSON throws
            // here, and MessageReceived catches that and reports it as a failed message.
            return JsonConvert.DeserializeObject<T>(data, new JsonSerializerSettings
            {
                PreserveReferencesHandling = PreserveReferencesHandling.Objects
            });
        }

        /// <summary>
        /// Each event in this block is raised by ParseMessage for the EventType of the same name,
        /// with the payload deserialized to the message type shown in its signature. The same
        /// object is then raised through AllEvents.
        /// </summary>
        public event Action<StringMessage>? Undefined;
        /// <summary>
        /// ProjectCreated, UserLoggedOn and UserLoggedOff take a VoidMessage, so these events carry
        /// no id, unlike most of the others here.
        /// </summary>
        public event Action<VoidMessage>? ProjectCreated;

        public event Action<IntegerMessage>? ProjectUpdated;

        public event Action<IntegerMessage>? ProjectDeleted;

        public event Action<IntegerMessage>? FolderCreated;

        public event Action<IntegerMessage>? FolderDeleted;

        public event Action<IntegerMessage>? FolderMoved;

        public event Action<IntegerMessage>? FolderUpdated;

        public event Action<IntegerMessage>? CalculationGroupCreated;

        public event Action<IntegerMessage>? CalculationGroupDeleted;

        public event Action<IntegerMessage>? CalculationGroupMoved;

        public event Action<IntegerMessage>? CalculationGroupUpdated;

        public event Action<IntegerMessage>? CalculationCreated;

        public event Action<IntegerMessage>? CalculationDeleted;

        public event Action<IntegerMessage>? CalculationUpdated;

        public event Action<IntegerMessage>? ComponentCreated;

        public event Action<IntegerMessage>? ComponentDeleted;

        public event Action<IntegerMessage>? ComponentUpdated;

        public event Action<IntegerMessage>? CalculationGroupComponentCreated;

        public event Action<IntegerMessage>? CalculationGroupComponentDeleted;

        public event Action<IntegerMessage>? CalculationGroupComponentUpdated;

        public event Action<IntegerMessage>? ComponentRelationsUpdated;

        public event Action<IntegerMessage>? ComponentRelationAdded;

        public event Action<IntegerMessage>? ComponentRelationDeleted;

        public event Action<VoidMessage>? UserLoggedOn;

        public event Action<VoidMessage>? UserLoggedOff;

        /// <summary>
        /// Like HierarchyCreated, this event takes a HierarchyMessage rather than an
        /// IntegerMessage, so its payload JSON must match that type.
        /// </summary>
        public event Action<HierarchyMessage>? HierarchyUpdated;

        public event Action<IntegerMessage>? InventoryUpdated;

        public event Action<IntegerMessage>? ComponentAttachmentCreated;

        public event Action<IntegerMessage>? ComponentAttachmentDeleted;

        public event Action<IntegerMessage>? InventoryGroupCreate;

        public event Action<IntegerMessage>? InventoryGroupUpdate;

        public event Action<IntegerMessage>? InventoryCreated;

        public event Action<IntegerMessage>? InventoryUpdate;

        public event Action<IntegerMessage>? InventoryPropertyCreated;

        public event Action<IntegerMessage>? CalculationGroupOrderUpdate;

        public event Action<IntegerMessage>? CalculationUpdatedInventory;

        public event Action<HierarchyMessage>? HierarchyCreated;

        public event Action<IntegerMessage>? OrganisationCreated;

        public event Action<IntegerMessage>? OrganisationDeleted;

        public event Action<IntegerMessage>? OrganisationUpdated;

        public event Action<IntegerMessage>? OrganisationUserCreated;

        public event Action<IntegerMessage>? OrganisationUserUpdated;

        public event Action<IntegerMessage>? OrganisationUserDeleted;

        public event Action<IntegerMessage>? ProjectOrganisationCreated;

        public event Action<IntegerMessage>? ProjectOrganisationUpdated;

        public event Action<IntegerMessage>? ProjectOrganisationDeleted;

        public event Action<IntegerMessage>? CollectionCreated;

        public event Action<IntegerMessage>? CollectionUpdated;

        public event Action<IntegerMessage>? CollectionDeleted;

        public event Action<IntegerMessage>? CollectionItemAdded;

        public event Action<IntegerMessage>? CollectionItemDeleted;

        public event Action<IntegerMessage>? CollectionOrdinalsUpdated;

        public event Action<IntegerMessage>? CalculationCopied;

        public event Action<IntegerMessage>? CalculationSync;

        public event Action<IntegerMessage>? ComponentAttachmentOrderUpdated;

        public event Action<IntegerMessage>? ComponentAttachmentUpdated;

        public event Action<IntegerMessage>? CalculationAttachmentUpdated;

        public event Action<IntegerMessage>? CalculationAttachmenOrderUpdated;

        public event Action<IntegerMessage>? CalculationAttachmentCreated;

        public event Action<IntegerMessage>? CalculationAttachmentDeleted;

        public event Action<IntegerMessage>? UserCreated;

        public event Action<IntegerMessage>? UserDeleted;

        public event Action<IntegerMessage>? CalculationGroupComponentMoved;

        public event Action<IntegerMessage>? CalculationPublished;

        /// <summary>
        /// Maps the wire type number to a deserialization and a specific event, and returns the
        /// parsed message so MessageReceived can raise AllEvents. Any exception from the JSON step
        /// or from a subscriber of the specific event leaves this method, so MessageReceived
        /// reports the message as failed and does not raise AllEvents for it. Because the method is
        /// protected virtual, a subclass can override it to handle more numbers.
        /// </summary>
        protected virtual IMessage ParseMessage(int typeEnum, string message)
        {
            // The cast accepts any int, even one with no named EventType member. Such a value
            // matches no case and reaches the throw at the end.
            var type = (EventType)typeEnum;

            switch (type)
            {
                // The Undefined case is the only one with a string payload, deserialized as
                // StringMessage.
                case EventType.Undefined:
                    var undefined = FromJson<StringMessage>(message);
                    Undefined?.Invoke(undefined);
                    return undefined;
                // Each case follows the same three steps: deserialize, raise the matching event if
                // anyone subscribed, return the object. A new event type needs an EventType
                // member, an event declaration and a case here.
                case EventType.ProjectCreated:
                    var projectCreated = FromJson<VoidMessage>(message);
                    ProjectCreated?.Invoke(projectCreated);
                    return projectCreated;
                case EventType.ProjectUpdated:
                    var projectUpdated = (FromJson<IntegerMessage>(message));
                    ProjectUpdated?.Invoke(projectUpdated);
                    return projectUpdated;
                case EventType.ProjectDeleted:
                    var projectDeleted = (FromJson<IntegerMessage>(message));
                    ProjectDeleted?.Invoke(projectDeleted);
                    return projectDeleted;
                case EventType.FolderCreated:
                    var folderCreated = (FromJson<IntegerMessage>(message));
                    FolderCreated?.Invoke(folderCreated);
                    return folderCreated;

                case EventType.FolderDeleted:
                    var folderDeleted = (FromJson<IntegerMessage>(message));
                    FolderDeleted?.Invoke(folderDeleted);
                    return folderDeleted;

                case EventType.FolderMoved:
                    var folderMoved = (FromJson<IntegerMessage>(message));
                    FolderMoved?.Invoke(folderMoved);
                    return folderMoved;

                case EventType.FolderUpdated:
                    var folderUpdated = (FromJson<IntegerMessage>(message));
                    FolderUpdated?.Invoke(folderUpdated);
                    return folderUpdated;

                case EventType.CalculationGroupCreated:
                    var calculationGroupCreated = (FromJson<IntegerMessage>(message));
                    CalculationGroupCreated?.Invoke(calculationGroupCreated);
                    return calculationGroupCreated;

                case EventType.CalculationGroupDeleted:
                    var calculationGroupDeleted = (FromJson<IntegerMessage>(message));
                    CalculationGroupDeleted?.Invoke(calculationGroupDeleted);
                    return calculationGroupDeleted;

                case EventType.CalculationGroupMoved:
                    var calculationGroupMoved = (FromJson<IntegerMessage>(message));
                    CalculationGroupMoved?.Invoke(calculationGroupMoved);
                    return calculationGroupMoved;

                case EventType.CalculationGroupUpdated:
                    var calculationGroupUpdated = (FromJson<IntegerMessage>(message));
                    CalculationGroupUpdated?.Invoke(calculationGroupUpdated);
                    return calculationGroupUpdated;

                case EventType.CalculationCreated:
                    var calculationCreated = FromJson<IntegerMessage>(message);
                    CalculationCreated?.Invoke(calculationCreated);
                    return calculationCreated;

                case EventType.CalculationDeleted:
                    var calculationDeleted = FromJson<IntegerMessage>(message);
                    CalculationDeleted?.Invoke(calculationDeleted);
                    return calculationDeleted;

                case EventType.CalculationUpdated:
                    var calculationUpdated = FromJson<IntegerMessage>(message);
                    CalculationUpdated?.Invoke(calculationUpdated);
                    return calculationUpdated;

                case EventType.ComponentCreated:
                    var componentCreated = (FromJson<IntegerMessage>(message));
                    ComponentCreated?.Invoke(componentCreated);
                    return componentCreated;

                case EventType.ComponentDeleted:
                    var componentDeleted = (FromJson<IntegerMessage>(message));
                    ComponentDeleted?.Invoke(componentDeleted);
                    return componentDeleted;

                case EventType.ComponentUpdated:
                    var componentUpdated = (FromJson<IntegerMessage>(message));
                    ComponentUpdated?.Invoke(componentUpdated);
                    return componentUpdated;

                case EventType.CalculationGroupComponentCreated:
                    var calculationGroupComponentCreated = (FromJson<IntegerMessage>(message));
                    CalculationGroupComponentCreated?.Invoke(calculationGroupComponentCreated);
                    return calculationGroupComponentCreated;

                case EventType.CalculationGroupComponentDeleted:
                    var calculationGroupComponentDeleted = (FromJson<IntegerMessage>(message));
                    CalculationGroupComponentDeleted?.Invoke(calculationGroupComponentDeleted);
                    return calculationGroupComponentDeleted;

                case EventType.CalculationGroupComponentUpdated:
                    var calculationGroupComponentUpdated = (FromJson<IntegerMessage>(message));
                    CalculationGroupComponentUpdated?.Invoke(calculationGroupComponentUpdated);
                    return calculationGroupComponentUpdated;


                case EventType.ComponentRelationsUpdated:
                    var componentRelationsUpdated = (FromJson<IntegerMessage>(message));
                    ComponentRelationsUpdated?.Invoke(componentRelationsUpdated);
                    return componentRelationsUpdated;

                case EventType.ComponentRelationAdded:
                    var componentRelationAdded = (FromJson<IntegerMessage>(message));
                    ComponentRelationAdded?.Invoke(componentRelationAdded);
                    return componentRelationAdded;

                case EventType.ComponentRelationDeleted:
                    var componentRelationDeleted = (FromJson<IntegerMessage>(message));
                    ComponentRelationDeleted?.Invoke(componentRelationDeleted);
                    return componentRelationDeleted;


                case EventType.UserLoggedOn:
                    var userLoggedOn = (FromJson<VoidMessage>(message));
                    UserLoggedOn?.Invoke(userLoggedOn);
                    return userLoggedOn;

                case EventType.UserLoggedOff:
                    var userLoggedOff = (FromJson<VoidMessage>(message));
                    UserLoggedOff?.Invoke(userLoggedOff);
                    return userLoggedOff;

                case EventType.HierarchyUpdated:
                    var hierarchyUpdated = (FromJson<HierarchyMessage>(message));
                    HierarchyUpdated?.Invoke(hierarchyUpdated);
                    return hierarchyUpdated;


                case EventType.InventoryUpdated:
                    var inventoryUpdated = (FromJson<IntegerMessage>(message));
                    InventoryUpdated?.Invoke(inventoryUpdated);
                    return inventoryUpdated;


                case EventType.ComponentAttachmentCreated:
                    var componentAttachmentCreated = (FromJson<IntegerMessage>(message));
                    ComponentAttachmentCreated?.Invoke(componentAttachmentCreated);
                    return componentAttachmentCreated;


                case EventType.ComponentAttachmentDeleted:
                    var componentAttachmentDeleted = (FromJson<IntegerMessage>(message));
                    ComponentAttachmentDeleted?.Invoke(componentAttachmentDeleted);
                    return componentAttachmentDeleted;


                case EventType.InventoryGroupCreate:
                    var inventoryGroupCreate = (FromJson<IntegerMessage>(message));
                    InventoryGroupCreate?.Invoke(inventoryGroupCreate);
                    return inventoryGroupCreate;


                case EventType.InventoryGroupUpdate:
                    var inventoryGroupUpdate = (FromJson<IntegerMessage>(message));
                    InventoryGroupUpdate?.Invoke(inventoryGroupUpdate);
                    return inventoryGroupUpdate;


                case EventType.InventoryCreated:
                    var inventoryCreated = (FromJson<IntegerMessage>(message));
                    InventoryCreated?.Invoke(inventoryCreated);
                    return inventoryCreated;


                case EventType.InventoryUpdate:
                    var inventoryUpdate = (FromJson<IntegerMessage>(message));
                    InventoryUpdate?.Invoke(inventoryUpdate);
                    return inventoryUpdate;


                case EventType.InventoryPropertyCreated:
                    var inventoryPropertyCreated = (FromJson<IntegerMessage>(message));
                    InventoryPropertyCreated?.Invoke(inventoryPropertyCreated);
                    return inventoryPropertyCreated;


                case EventType.CalculationGroupOrderUpdate:
                    var calculationGroupOrderUpdate = (FromJson<IntegerMessage>(message));
                    CalculationGroupOrderUpdate?.Invoke(calculationGroupOrderUpdate);
                    return calculationGroupOrderUpdate;
                case EventType.CalculationUpdatedInventory:
                    var calculationUpdatedInventory = (FromJson<IntegerMessage>(message));
                    CalculationUpdatedInventory?.Invoke(calculationUpdatedInventory);
                    return calculationUpdatedInventory;

                case EventType.HierarchyCreated:
                    var hierarchyCreated = (FromJson<HierarchyMessage>(message));
                    HierarchyCreated?.Invoke(hierarchyCreated);
                    return hierarchyCreated;

                case EventType.OrganisationCreated:
                    var organisationCreated = (FromJson<IntegerMessage>(message));
                    OrganisationCreated?.Invoke(organisationCreated);
                    return organisationCreated;

                case EventType.OrganisationDeleted:
                    var organisationDeleted = (FromJson<IntegerMessage>(message));
                    OrganisationDeleted?.Invoke(organisationDeleted);
                    return organisationDeleted;

                case EventType.OrganisationUpdated:
                    var organisationUpdated = (FromJson<IntegerMessage>(message));
                    OrganisationUpdated?.Invoke(organisationUpdated);
                    return organisationUpdated;

                case EventType.OrganisationUserCreated:
                    var organisationUserCreated = (FromJson<IntegerMessage>(message));
                    OrganisationUserCreated?.Invoke(organisationUserCreated);
                    return organisationUserCreated;

                case EventType.OrganisationUserUpdated:
                    var organisationUserUpdated = (FromJson<IntegerMessage>(message));
                    OrganisationUserUpdated?.Invoke(organisationUserUpdated);
                    return organisationUserUpdated;

                case EventType.OrganisationUserDeleted:
                    var organisationUserDeleted = (FromJson<IntegerMessage>(message));
                    OrganisationUserDeleted?.Invoke(organisationUserDeleted);
                    return organisationUserDeleted;

                case EventType.ProjectOrganisationCreated:
                    var projectOrganisationCreated = (FromJson<IntegerMessage>(message));
                    ProjectOrganisationCreated?.Invoke(projectOrganisationCreated);
                    return projectOrganisationCreated;

                case EventType.ProjectOrganisationUpdated:
                    var projectOrganisationUpdated = (FromJson<IntegerMessage>(message));
                    ProjectOrganisationUpdated?.Invoke(projectOrganisationUpdated);
                    return projectOrganisationUpdated;

                case EventType.ProjectOrganisationDeleted:
                    var projectOrganisationDeleted = (FromJson<IntegerMessage>(message));
                    ProjectOrganisationDeleted?.Invoke(projectOrganisationDeleted);
                    return projectOrganisationDeleted;

                case EventType.CollectionCreated:
                    var collectionCreated = (FromJson<IntegerMessage>(message));
                    CollectionCreated?.Invoke(collectionCreated);
                    return collectionCreated;

                case EventType.CollectionUpdated:
                    var collectionUpdated = (FromJson<IntegerMessage>(message));
                    CollectionUpdated?.Invoke(collectionUpdated);
                    return collectionUpdated;

                case EventType.CollectionDeleted:
                    var collectionDeleted = (FromJson<IntegerMessage>(message));
                    CollectionDeleted?.Invoke(collectionDeleted);
                    return collectionDeleted;

                case EventType.CollectionItemAdded:
                    var collectionItemAdded = (FromJson<IntegerMessage>(message));
                    CollectionItemAdded?.Invoke(collectionItemAdded);
                    return collectionItemAdded;

                case EventType.CollectionItemDeleted:
                    var collectionItemDeleted = (FromJson<IntegerMessage>(message));
                    CollectionItemDeleted?.Invoke(collectionItemDeleted);
                    return collectionItemDeleted;

                case EventType.CollectionOrdinalsUpdated:
                    var collectionOrdinalsUpdated = (FromJson<IntegerMessage>(message));
                    CollectionOrdinalsUpdated?.Invoke(collectionOrdinalsUpdated);
                    return collectionOrdinalsUpdated;

                case EventType.CalculationCopied:
                    var calculationCopied = (FromJson<IntegerMessage>(message));
                    CalculationCopied?.Invoke(calculationCopied);
                    return calculationCopied;

                case EventType.CalculationSync:
                    var calculationSync = (FromJson<IntegerMessage>(message));
                    CalculationSync?.Invoke(calculationSync);
                    return calculationSync;

                case EventType.ComponentAttachmentOrderUpdated:
                    var componentAttachmentOrderUpdated = (FromJson<IntegerMessage>(message));
                    ComponentAttachmentOrderUpdated?.Invoke(componentAttachmentOrderUpdated);
                    return componentAttachmentOrderUpdated;
                case EventType.ComponentAttachmentUpdated:
                    var componentAttachmentUpdated = (FromJson<IntegerMessage>(message));
                    ComponentAttachmentUpdated?.Invoke(componentAttachmentUpdated);
                    return componentAttachmentUpdated;

                case EventType.CalculationAttachmentUpdated:
                    var calculationAttachmentUpdated = (FromJson<IntegerMessage>(message));
                    CalculationAttachmentUpdated?.Invoke(calculationAttachmentUpdated);
                    return calculationAttachmentUpdated;

                case EventType.CalculationAttachmenOrderUpdated:
                    var calculationAttachmenOrderUpdated = (FromJson<IntegerMessage>(message));
                    CalculationAttachmenOrderUpdated?.Invoke(calculationAttachmenOrderUpdated);
                    return calculationAttachmenOrderUpdated;

                case EventType.CalculationAttachmentCreated:
                    var calculationAttachmentCreated = (FromJson<IntegerMessage>(message));
                    CalculationAttachmentCreated?.Invoke(calculationAttachmentCreated);
                    return calculationAttachmentCreated;

                case EventType.CalculationAttachmentDeleted:
                    var calculationAttachmentDeleted = (FromJson<IntegerMessage>(message));
                    CalculationAttachmentDeleted?.Invoke(calculationAttachmentDeleted);
                    return calculationAttachmentDeleted;
                
                case EventType.UserCreated:
                    var userCreated = (FromJson<IntegerMessage>(message));
                    UserCreated?.Invoke(userCreated);
                    return userCreated;

                case EventType.UserDeleted:
                    var userDeleted = (FromJson<IntegerMessage>(message));
                    UserDeleted?.Invoke(userDeleted);
                    return userDeleted;

                case EventType.CalculationGroupComponentMoved:
                    var calculationGroupComponentMoved = (FromJson<IntegerMessage>(message));
                    CalculationGroupComponentMoved?.Invoke(calculationGroupComponentMoved);
                    return calculationGroupComponentMoved;
                case EventType.CalculationPublished:
                    var calculationPublished = (FromJson<IntegerMessage>(message));
                    CalculationPublished?.Invoke(calculationPublished);
                    return calculationPublished;
            }

            // Reached only for numbers with no case above. MessageReceived catches this and raises
            // AllFailedMessages with the raw type, project and payload.
            throw new NotImplementedException($"No handler is implemented for event type with number {typeEnum}");
        }

        /// <summary>
        /// Raised by UpdateStatus with this client as the sender, synchronously on whichever thread
        /// changed the state.
        /// </summary>
        public event EventHandler<ConnectionStatus>? ConnectionStatusUpdated;

        /// <summary>
        /// Turns off filtering but leaves EnabledProjects as it is. A later AddActiveProject turns
        /// filtering back on with the old entries still present.
        /// </summary>
        public void DisableProjectFilter()
        {
            ProjectFilterEnabled = false;
        }

        /// <summary>
        /// While false, IsEnabled lets every message through whatever EnabledProjects holds.
        /// AddActiveProject sets it to true and DisableProjectFilter sets it to false.
        /// </summary>
        protected bool ProjectFilterEnabled { get; set; }

        /// <summary>
        /// Adding an id turns filtering on. For example, after AddActiveProject(3), a message for
        /// project 5 is dropped. Adding an id twice has no effect because the set ignores
        /// duplicates.
        /// </summary>
        public void AddActiveProject(int project)
        {
            EnabledProjects.Add(project);
            ProjectFilterEnabled = true;
        }

        /// <summary>
        /// Replaces the set with the given ids. With an empty sequence, the set is cleared and the
        /// flag is left as it was. If filtering was on, every message tagged with a project is then
        /// dropped; untagged messages still pass.
        /// </summary>
        public void SetActiveProjects(IEnumerable<int> projects)
        {
            // Clearing first makes this a replacement rather than a merge; AddActiveProject then
            // enables the filter for each id.
            EnabledProjects.Clear();
            foreach (var project in projects)
            {
                AddActiveProject(project);
            }
        }

        /// <summary>
        /// Removing an id keeps filtering on. Removing the last one leaves an empty set, so
        /// messages for any project are dropped until DisableProjectFilter or a new
        /// AddActiveProject. An id not in the set is ignored.
        /// </summary>
        public void DisableProject(int project)
        {
            EnabledProjects.Remove(project);
        }

        /// <summary>
        /// Decides whether MessageReceived processes a message. Example: with the filter on and the
        /// set {3, 7}, project 7 gives true, project 5 gives false, and null gives true.
        /// </summary>
        public bool IsEnabled(int? project)
        {
            // Messages without a project id are never filtered out.
            if(project == null) return true;
            // With filtering off, every project passes, even one not in the set.
            if (!ProjectFilterEnabled) return true;
            return (EnabledProjects.Contains(project.Value));
        }

        /// <summary>
        /// Read and written only through the methods above.
        /// </summary>
        protected HashSet<int> EnabledProjects { get; } = new HashSet<int>();

        /// <summary>
        /// Upper bound in milliseconds for the wait before each restart attempt after a close.
        /// Random.Next excludes this value, so the default range is 1000 to 4999 ms.
        /// </summary>
        public int RandomDelayMax { get; set; } = 5000;

        /// <summary>
        /// Must not exceed RandomDelayMax, otherwise Random.Next throws ArgumentOutOfRangeException
        /// inside the Closed handler.
        /// </summary>
        public int RandomDelayMin { get; set; } = 1000;

        /// <summary>
        /// Builds the hub connection with optional extra headers, a custom HTTP handler and a token
        /// callback, then registers the handlers. Nothing connects until Connect or ConnectAsync is
        /// called.
        /// </summary>
        public RealTimeClient(string endPoint, HttpMessageHandler handler,
            Dictionary<string, string>? headers = null,
            Func<Task<string>>? tokenProvider = null, Version? currentVersion = null)
        {
            // When no version is passed, Version is a default System.Version (0.0).
            Version = currentVersion ?? new Version();
            HubConnection = new HubConnectionBuilder().WithUrl($"{endPoint}/updates", options =>
            {
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        // Headers.Add throws if the same key is added twice. Dictionary keys are
                        // unique, so that cannot happen from this loop alone.
                        options.Headers.Add(header.Key, header.Value);
                    }
                }

                if (handler != null)
                {
                    // The factory ignores the handler the library offers and returns the caller's
                    // handler, so the same instance is used for each HTTP request of the
                    // connection.
                    options.HttpMessageHandlerFactory = _ =>
                    {
                        return handler;
                    };
                }

                // Without a provider, no access token is set here, though the caller may still
                // pass one in the headers.
                if (tokenProvider != null)
                {
                    options.AccessTokenProvider = tokenProvider;
                }
            }).Build();
            Initialize();
        }

        /// <summary>
        /// Set by the first constructor. The second constructor only puts its version into the hub
        /// URL.
        /// </summary>
        public Version Version { get; set; }

        public RealTimeClient(string endPoint, string token, Version currentVersion)
        {
            HubConnection = new HubConnectionBuilder().WithUrl($"{endPoint}/updates?clientVersion={currentVersion}", options =>
            {
                // The same token string is returned every time the connection asks for one.
                options.AccessTokenProvider = () => Task.FromResult(token);
            }).Build();
            Initialize();
        }

        /// <summary>
        /// Must run after HubConnection is assigned. The Closed, Reconnected and Reconnecting
        /// accessors forward to HubConnection and do nothing while it is null, so calling this
        /// earlier would drop these subscriptions silently.
        /// </summary>
        private void Initialize()
        {
            // The hub calls "UpdateMessage" with an event type number, an optional project id and
            // the JSON payload, in that order.
            HubConnection.On<int, int?, string>("UpdateMessage", MessageReceived);
            // These three subscriptions go through the custom event accessors below and attach
            // directly to HubConnection's own events.
            Closed += SocketClient_OnClosedAsync;
            Reconnected += SocketClient_OnReconnected;
            Reconnecting += SocketClient_OnReconnecting;
        }

        /// <summary>
        /// After a close, the client waits a random delay before restarting. This spreads the
        /// reconnect attempts of many clients over time. A failed restart waits and tries again,
        /// until one succeeds or the client is disconnected or disposed.
        /// </summary>
        private async Task SocketClient_OnClosedAsync(Exception arg)
        {
            // Disconnected is published at once, before the first random wait.
            UpdateStatus(ConnectionStatus.Disconnected);
            while (true)
            {
                // A new Random each time picks a delay from RandomDelayMin up to, but not
                // including, RandomDelayMax.
                await Task.Delay(new Random().Next(RandomDelayMin, RandomDelayMax));
                // Checked after each wait, so a Disconnect or Dispose during the wait ends the
                // loop before another start is tried.
                if (_stopped) return;
                UpdateStatus(ConnectionStatus.Connecting);
                try
                {
                    // On success the loop ends. On failure the status goes back to Disconnected
                    // and the loop waits another random delay.
                    await HubConnection.StartAsync();
                    break;
                }
                catch (Exception)
                {
                    UpdateStatus(ConnectionStatus.Disconnected);
                }
            }
            // After a restart the new connection id is pushed to the bound updater before
            // Connected is published.
            UpdateConnectionId();
            UpdateStatus(ConnectionStatus.Connected);
        }

        /// <summary>
        /// Only maps the hub's Reconnected event to the Connected status; the connection id
        /// argument is not used.
        /// </summary>
        private Task SocketClient_OnReconnected(string arg)
        {
            UpdateStatus(ConnectionStatus.Connected);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only maps the hub's Reconnecting event to the Connecting status.
        /// </summary>
        private Task SocketClient_OnReconnecting(Exception? ex)
        {
            UpdateStatus(ConnectionStatus.Connecting);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Replaces any earlier updater. The new one receives an id only at the next successful
        /// start, from ConnectAsync, Connect or the restart loop.
        /// </summary>
        public void BindClient(IHubConnectionUpdater client)
        {
            _connectionIdUpdater = client;
        }

        /// <summary>
        /// Runs for each "UpdateMessage" call from the hub. Filtered messages raise no event at
        /// all, not even AllFailedMessages.
        /// </summary>
        private void MessageReceived(int typeEnum, int? project, string message)
        {
            if (!IsEnabled(project)) return;

            IMessage? parsed;
            try
            {
                // The try also covers the specific event's subscribers invoked inside
                // ParseMessage, so an exception thrown by one of them is reported here as a failed
                // message.
                parsed = ParseMessage(typeEnum, message);
            }
            catch (Exception e)
            {
                // The raw type number, project, payload and exception go to AllFailedMessages;
                // AllEvents is skipped for this message.
                AllFailedMessages?.Invoke(new RawMessage()
                {
                    Type = typeEnum,
                    Exception = e,
                    Message = message,
                    Project = project
                });
                return;
            }

            // Raised after the specific event, with the same parsed object.
            AllEvents?.Invoke(parsed);
        }

        /// <summary>
        /// Blocks the calling thread until ConnectAsync finishes, and rethrows any exception from
        /// the start.
        /// </summary>
        public void Connect()
        {
            ConnectAsync().GetAwaiter().GetResult();
            UpdateConnectionId();
        }

        /// <summary>
        /// Clears the stop flag first, so a later close restarts the connection again. If
        /// StartAsync throws, the exception reaches the caller and Status stays Connecting.
        /// </summary>
        public async Task ConnectAsync(CancellationToken token = default)
        {
            _stopped = false;
            UpdateStatus(ConnectionStatus.Connecting);
            await HubConnection.StartAsync(token);
            UpdateConnectionId();
            UpdateStatus(ConnectionStatus.Connected);
        }

        /// <summary>
        /// The id is copied only while the hub reports Connected and an updater is bound; otherwise
        /// the updater keeps its previous value.
        /// </summary>
        private void UpdateConnectionId()
        {
            if (HubConnection.State == HubConnectionState.Connected && _connectionIdUpdater != null)
                _connectionIdUpdater.ConnectionId = HubConnection.ConnectionId;
        }

        /// <summary>
        /// Blocks the calling thread until DisconnectAsync has finished.
        /// </summary>
        public void Disconnect()
        {
            DisconnectAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Setting the stop flag before stopping means that when the stop raises Closed, the
        /// handler publishes Disconnected and, after its wait, returns without restarting.
        /// </summary>
        public Task DisconnectAsync(CancellationToken token = default)
        {
            _stopped = true;
            return HubConnection.StopAsync(token);
        }

        /// <summary>
        /// Public, so callers can set the status themselves as well. Status is updated before the
        /// event is raised, so handlers reading Status see the new value.
        /// </summary>
        public void UpdateStatus(ConnectionStatus status)
        {
            Status = status;
            ConnectionStatusUpdated?.Invoke(this, status);
        }

        /// <summary>
        /// Setting this property directly raises no event; UpdateStatus is the path that also
        /// notifies subscribers.
        /// </summary>
        public ConnectionStatus Status { set; get; }

        /// <summary>
        /// Replacing this instance after construction leaves the "UpdateMessage" and close handlers
        /// attached to the old connection, since Initialize ran only against the first one.
        /// </summary>
        public HubConnection HubConnection { get; set; }

        /// <summary>
        /// Forwards subscriptions to HubConnection.Closed, so handlers live on the hub connection
        /// itself; the add and remove do nothing while HubConnection is null.
        /// </summary>
        public event Func<Exception, Task>? Closed
        {
            add
            {
                if (HubConnection != null) HubConnection.Closed += value;
            }
            remove
            {
                if (HubConnection != null) HubConnection.Closed -= value;
            }
        }

        /// <summary>
        /// Forwards to HubConnection.Reconnecting in the same way as Closed.
        /// </summary>
        public event Func<Exception, Task>? Reconnecting
        {
            add
            {
                if (HubConnection != null) HubConnection.Reconnecting += value;
            }
            remove
            {
                if (HubConnection != null) HubConnection.Reconnecting -= value;
            }
        }

        /// <summary>
        /// Forwards to HubConnection.Reconnected; the string handed to handlers comes from the hub
        /// connection.
        /// </summary>
        public event Func<string, Task>? Reconnected
        {
            add
            {
                if (HubConnection != null) HubConnection.Reconnected += value;
            }
            remove
            {
                if (HubConnection != null) HubConnection.Reconnected -= value;
            }
        }

        /// <summary>
        /// The states move from Connecting to Connected or Disconnected. After a close, the restart
        /// loop switches between Disconnected and Connecting until a start succeeds.
        /// </summary>
        public enum ConnectionStatus
        {
            Disconnected,
            Connected,
            Connecting
        }

        /// <summary>
        /// Receives every message that passed the filter and parsed, whatever its type. The await
        /// helpers subscribe here for the duration of a wait.
        /// </summary>
        public event Action<IMessage>? AllEvents;

        /// <summary>
        /// Receives messages whose parsing or specific event handler threw, carrying the raw data
        /// and the exception.
        /// </summary>
        public event Action<RawMessage>? AllFailedMessages;

        /// <summary>
        /// Sets the stop flag before disposing, so a restart loop that is waiting returns after its
        /// delay instead of starting the disposed connection.
        /// </summary>
        public void Dispose()
        {
            _stopped = true;
            HubConnection.DisposeAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Waits for one message of the given type, or of any type when type is Undefined. Returns
        /// null when none arrives in time.
        /// </summary>
        public async Task<IMessage?> AwaitMessageReceivedAsync(EventType type = EventType.Undefined, int timeout = 500)
        {
            return (await AwaitMessagesReceivedAsync(type, 1, timeout)).FirstOrDefault();
        }

        /// <summary>
        /// Collects messages that arrive after the subscription below, polling every 5 ms. It
        /// returns the whole list once at least messageCount have arrived, so it may hold more than
        /// asked. It returns an empty list on timeout, even if fewer messages had arrived, and
        /// throws as soon as any message fails to parse.
        /// </summary>
        public async Task<List<IMessage>> AwaitMessagesReceivedAsync(EventType type = EventType.Undefined,
            int messageCount = 1, int timeout = 500)
        {
            var myReceivedMessages = new List<IMessage>();
            var myFailedMessages = new List<RawMessage>();

            // Runs on the hub's receive thread while the polling loop reads the list's Count.
            void CollectReceived(IMessage args)
            {
                // When type is Undefined, every event is collected regardless of its type.
                if (args.Event == type || type == EventType.Undefined)
                {
                    myReceivedMessages.Add(args);
                }
            }

            void CollectFailed(RawMessage args)
            {
                myFailedMessages.Add(args);
            }

            try
            {
                AllEvents += CollectReceived;
                AllFailedMessages += CollectFailed;
                // Example: timeout 500 gives stepCount 100.0. The do-while checks count from 0 up
                // to 101, so the loop runs 102 times and waits at least about 510 ms before giving
                // up.
                var stepCount = timeout / 5.0;
                var count = 0;
                do
                {
                    await Task.Delay(5);
                    // Any failed message during the wait aborts it, even one of another type or
                    // one that is not awaited.
                    if (myFailedMessages.Count > 0)
                    {
                        throw new Exception("Messages failed to deserialize");
                    }

                    // Checked after each delay, so a result comes back up to one poll interval
                    // after the last needed message arrived.
                    if (myReceivedMessages.Count >= messageCount)
                    {
                        return myReceivedMessages;
                    }
                } while (count++ <= stepCount);

                // On timeout the partial results are dropped, and an empty list is returned rather
                // than null.
                return new List<IMessage>();
            }
            finally
            {
                // Unsubscribing in finally detaches both collectors after a return, a timeout or
                // the deserialization exception, so they do not keep collecting after the wait.
                AllEvents -= CollectReceived;
                AllFailedMessages -= CollectFailed;
            }
        }
    }
}
