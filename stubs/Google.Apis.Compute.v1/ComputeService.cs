// Stand-in for Google.Apis.Compute.v1: the Compute Engine calls the program makes (instances get,
// set metadata, stop, detach disk; disk snapshots; snapshot get, list, delete) as REST requests
// built on the served Google.Apis client (BaseClientService, ClientServiceRequest), which sends
// them with the caller's credentials.
using System.Collections.Generic;
using Google.Apis.Compute.v1.Data;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Compute.v1
{
    public class ComputeService : BaseClientService
    {
        public ComputeService(Initializer initializer) : base(initializer)
        {
            Instances = new InstancesResource(this);
            Disks = new DisksResource(this);
            Snapshots = new SnapshotsResource(this);
        }

        public override string Name { get { return "compute"; } }
        public override string BaseUri { get { return BaseUriOverride ?? "https://compute.googleapis.com/compute/v1/"; } }
        public override string BasePath { get { return "compute/v1/"; } }
        public override IList<string> Features { get { return new string[0]; } }

        public InstancesResource Instances { get; private set; }
        public DisksResource Disks { get; private set; }
        public SnapshotsResource Snapshots { get; private set; }
    }

    public abstract class ComputeRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        readonly string method, httpMethod, path;
        readonly object body;
        readonly Dictionary<string, string> pathValues;

        protected ComputeRequest(IClientService service, string method, string httpMethod, string path, object body, Dictionary<string, string> pathValues)
            : base(service)
        {
            this.method = method; this.httpMethod = httpMethod; this.path = path; this.body = body; this.pathValues = pathValues;
            InitParameters();
        }

        public override string MethodName { get { return method; } }
        public override string HttpMethod { get { return httpMethod; } }
        public override string RestPath { get { return path; } }

        protected override object GetBody() { return body; }

        protected override void InitParameters()
        {
            base.InitParameters();
            if (pathValues == null) return;
            foreach (string name in pathValues.Keys)
                RequestParameters.Add(name, new Parameter { Name = name, IsRequired = true, ParameterType = "path" });
        }
    }

    /// <summary>Path and query values are properties marked [RequestParameter], as Google.Apis reads them.</summary>
    public class InstanceRequest<TResponse> : ComputeRequest<TResponse>
    {
        internal InstanceRequest(IClientService service, string method, string httpMethod, string path, object body,
            string project, string zone, string instance, string deviceName = null)
            : base(service, method, httpMethod, path, body, Values(project, zone, instance, deviceName))
        {
            Project = project; Zone = zone; Instance = instance; DeviceName = deviceName;
        }

        static Dictionary<string, string> Values(string project, string zone, string instance, string deviceName)
        {
            var v = new Dictionary<string, string> { { "project", project }, { "zone", zone }, { "instance", instance } };
            if (deviceName != null) v["deviceName"] = deviceName;
            return v;
        }

        [RequestParameter("project", RequestParameterType.Path)] public virtual string Project { get; private set; }
        [RequestParameter("zone", RequestParameterType.Path)] public virtual string Zone { get; private set; }
        [RequestParameter("instance", RequestParameterType.Path)] public virtual string Instance { get; private set; }
        [RequestParameter("deviceName", RequestParameterType.Query)] public virtual string DeviceName { get; private set; }
    }

    public class InstancesResource
    {
        readonly IClientService service;
        internal InstancesResource(IClientService service) { this.service = service; }

        public InstanceRequest<Instance> Get(string project, string zone, string instance)
        {
            return new InstanceRequest<Instance>(service, "get", "GET", "projects/{project}/zones/{zone}/instances/{instance}", null, project, zone, instance);
        }

        public InstanceRequest<Operation> SetMetadata(Metadata body, string project, string zone, string instance)
        {
            return new InstanceRequest<Operation>(service, "setMetadata", "POST", "projects/{project}/zones/{zone}/instances/{instance}/setMetadata", body, project, zone, instance);
        }

        public InstanceRequest<Operation> Stop(string project, string zone, string instance)
        {
            return new InstanceRequest<Operation>(service, "stop", "POST", "projects/{project}/zones/{zone}/instances/{instance}/stop", null, project, zone, instance);
        }

        public InstanceRequest<Operation> DetachDisk(string project, string zone, string instance, string deviceName)
        {
            return new InstanceRequest<Operation>(service, "detachDisk", "POST", "projects/{project}/zones/{zone}/instances/{instance}/detachDisk", null, project, zone, instance, deviceName);
        }
    }

    public class DiskRequest<TResponse> : ComputeRequest<TResponse>
    {
        internal DiskRequest(IClientService service, string method, string path, object body, string project, string zone, string disk)
            : base(service, method, "POST", path, body, new Dictionary<string, string> { { "project", project }, { "zone", zone }, { "disk", disk } })
        {
            Project = project; Zone = zone; Disk = disk;
        }

        [RequestParameter("project", RequestParameterType.Path)] public virtual string Project { get; private set; }
        [RequestParameter("zone", RequestParameterType.Path)] public virtual string Zone { get; private set; }
        [RequestParameter("disk", RequestParameterType.Path)] public virtual string Disk { get; private set; }
    }

    public class DisksResource
    {
        readonly IClientService service;
        internal DisksResource(IClientService service) { this.service = service; }

        public DiskRequest<Operation> CreateSnapshot(Snapshot body, string project, string zone, string disk)
        {
            return new DiskRequest<Operation>(service, "createSnapshot", "projects/{project}/zones/{zone}/disks/{disk}/createSnapshot", body, project, zone, disk);
        }
    }

    public class SnapshotRequest<TResponse> : ComputeRequest<TResponse>
    {
        internal SnapshotRequest(IClientService service, string method, string httpMethod, string path, string project, string snapshot)
            : base(service, method, httpMethod, path, null, snapshot == null
                ? new Dictionary<string, string> { { "project", project } }
                : new Dictionary<string, string> { { "project", project }, { "snapshot", snapshot } })
        {
            Project = project; Snapshot = snapshot;
        }

        [RequestParameter("project", RequestParameterType.Path)] public virtual string Project { get; private set; }
        [RequestParameter("snapshot", RequestParameterType.Path)] public virtual string Snapshot { get; private set; }
        [RequestParameter("pageToken", RequestParameterType.Query)] public virtual string PageToken { get; set; }
    }

    public class SnapshotsResource
    {
        readonly IClientService service;
        internal SnapshotsResource(IClientService service) { this.service = service; }

        public SnapshotRequest<Snapshot> Get(string project, string snapshot)
        {
            return new SnapshotRequest<Snapshot>(service, "get", "GET", "projects/{project}/global/snapshots/{snapshot}", project, snapshot);
        }

        public SnapshotRequest<Operation> Delete(string project, string snapshot)
        {
            return new SnapshotRequest<Operation>(service, "delete", "DELETE", "projects/{project}/global/snapshots/{snapshot}", project, snapshot);
        }

        public SnapshotRequest<SnapshotList> List(string project)
        {
            return new SnapshotRequest<SnapshotList>(service, "list", "GET", "projects/{project}/global/snapshots", project, null);
        }
    }
}

namespace Google.Apis.Compute.v1.Data
{
    using Newtonsoft.Json;

    public class Metadata : IDirectResponseSchema
    {
        [JsonProperty("fingerprint")] public virtual string Fingerprint { get; set; }
        [JsonProperty("items")] public virtual IList<ItemsData> Items { get; set; }
        [JsonProperty("kind")] public virtual string Kind { get; set; }
        public virtual string ETag { get; set; }

        public class ItemsData
        {
            [JsonProperty("key")] public virtual string Key { get; set; }
            [JsonProperty("value")] public virtual string Value { get; set; }
        }
    }

    public class Instance : IDirectResponseSchema
    {
        [JsonProperty("id")] public virtual ulong? Id { get; set; }
        [JsonProperty("name")] public virtual string Name { get; set; }
        [JsonProperty("status")] public virtual string Status { get; set; }
        [JsonProperty("zone")] public virtual string Zone { get; set; }
        [JsonProperty("metadata")] public virtual Metadata Metadata { get; set; }
        [JsonProperty("selfLink")] public virtual string SelfLink { get; set; }
        public virtual string ETag { get; set; }
    }

    public class Operation : IDirectResponseSchema
    {
        [JsonProperty("id")] public virtual ulong? Id { get; set; }
        [JsonProperty("name")] public virtual string Name { get; set; }
        [JsonProperty("status")] public virtual string Status { get; set; }
        [JsonProperty("httpErrorMessage")] public virtual string HttpErrorMessage { get; set; }
        [JsonProperty("httpErrorStatusCode")] public virtual int? HttpErrorStatusCode { get; set; }
        public virtual string ETag { get; set; }
    }

    public class Snapshot : IDirectResponseSchema
    {
        [JsonProperty("id")] public virtual ulong? Id { get; set; }
        [JsonProperty("name")] public virtual string Name { get; set; }
        [JsonProperty("status")] public virtual string Status { get; set; }
        [JsonProperty("sourceDisk")] public virtual string SourceDisk { get; set; }
        [JsonProperty("creationTimestamp")] public virtual string CreationTimestamp { get; set; }
        public virtual string ETag { get; set; }
    }

    public class SnapshotList : IDirectResponseSchema
    {
        [JsonProperty("items")] public virtual IList<Snapshot> Items { get; set; }
        [JsonProperty("nextPageToken")] public virtual string NextPageToken { get; set; }
        public virtual string ETag { get; set; }
    }
}
