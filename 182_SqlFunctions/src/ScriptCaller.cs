/*
 * Exposes the current request to script code through adapters over the top meta item, top item and
 * top output item, together with the top writer. The call methods check that a name or an
 * operation is given, replace a missing input or output with a new empty item, and pass the items
 * to ExecuteNamed when a name is present or to ExecuteProcessor otherwise. Scripts fill the input
 * adapter with AddField, and Publish hands it to the writer. ExecuteAndCollect runs an operation,
 * copies its first item into the output and returns the rest.
 */
namespace SqlFunctions {

/// <summary>
/// Gives scripts access to the current request: its items, calls to other
/// operations and publishing of output items.
/// </summary>
internal sealed class ScriptCaller : CommandRequest {
    private IFeedWriter writer = null;
    private RequestContext context = null;
    /// <summary>
    /// Adapter over the top item, read by the GetItemValue methods. Unlike input and output, it is
    /// not marked writable here.
    /// </summary>
    private RsbItemAdapter item = null;
    private RsbItemAdapter output = null;
    /// <summary>
    /// Writable adapter over the top meta item. AddField writes into it, and Publish sends it to
    /// the writer.
    /// </summary>
    private RsbItemAdapter input = null;

    /// <summary>
    /// An adapter is created only for an item the context returns, so any of the three may stay
    /// null.
    /// </summary>
    public ScriptCaller(RequestContext context) {
        this.context = context;
        DataItem data = context.GetTopMeta();
        if(data != null) {
            this.input = new RsbItemAdapter(data);
            this.input.SetWritable(true);
        }
        data = context.GetTopItem();
        if(data != null) {
            item = new RsbItemAdapter(data);
        }
        data = context.GetTopOutput();
        if(data != null) {
            this.output = new RsbItemAdapter(data);
            this.output.SetWritable(true);
        }
        writer = context.GetTopWriter();
    }

    /// <summary>
    /// This overload takes ready-made adapters and marks input and output writable, so neither of
    /// them may be null.
    /// </summary>
    public ScriptCaller(RequestContext context, RsbItemAdapter item, RsbItemAdapter input, RsbItemAdapter output, IFeedWriter writer) {
        this.context = context;
        this.input = input;
        this.input.SetWritable(true);
        this.item = item;
        this.output = output;
        this.output.SetWritable(true);
        this.writer = writer;
    }

    /// <summary>
    /// Runs the named operation with no input, handler or output.
    /// </summary>
    public void Call(string name) {
        if(name == null) {
            throw new ScriptException("rsb:call", "The operation must be specified.");
        }
        context.ExecuteNamed(name, null, null, null, null);
    }

    public void CallOperation(IReportOperation operation) {
        if(operation == null) {
            throw new ScriptException("rsb:call", "The operation must be specified.");
        }
        context.ExecuteProcessor(operation, null, null, null, null);
    }

    public void CallWithInput(IReportOperation operation, ColumnInfo2 in_) {
        this.CallOperationWithInput(null, operation, in_);
    }

    public void CallOperationWithInput(string name, IReportOperation operation, ColumnInfo2 in_) {
        RsbItemAdapter adapter = null;
        // Either a name or an operation is enough. When both are given, the name is used.
        if(name == null && operation == null) {
            throw new ScriptException("rsb:call", "The operation must be specified.");
        }
        // A missing input becomes a new empty item. An input that is not an RsbItemAdapter is
        // rejected.
        if(in_ == null) {
            in_ = new RsbItemAdapter(new DataItem());
        }
        if(in_ is RsbItemAdapter) {
            adapter = (RsbItemAdapter) in_;
        } else {
            throw new ScriptException("rsb:call", "The input item used with the call is not a valid MelmeTro item.");
        }
        if(name != null) {
            context.ExecuteNamed(name, adapter.GetItem(), null, null, null);
        } else {
            context.ExecuteProcessor(operation, adapter.GetItem(), null, null, null);
        }
    }

    public void CallWithListener(IReportOperation operation, ColumnInfo2 in_, IReportHandler listener) {
        this.CallNamedWithListener(null, operation, in_, listener);
    }

    public void CallNamedWithListener(string name, IReportOperation operation, ColumnInfo2 in_, IReportHandler listener) {
        RsbItemAdapter adapter = null;
        CacheResultHandler handler = null;
        if(name == null && operation == null) {
            throw new ScriptException("rsb:call", "The operation must be specified.");
        }
        if(in_ == null) {
            in_ = new RsbItemAdapter(new DataItem());
        }
        if(in_ is RsbItemAdapter) {
            adapter = (RsbItemAdapter) in_;
        } else {
            throw new ScriptException("rsb:call", "The input item used with the call is not a valid MelmeTro item.");
        }
        // The listener is wrapped in a CacheResultHandler, which is passed to the operation as its
        // handler.
        handler = new CacheResultHandler(listener);
        if(name != null) {
            context.ExecuteNamed(name, adapter.GetItem(), handler, null, null);
        } else {
            context.ExecuteProcessor(operation, adapter.GetItem(), handler, null, null);
        }
    }

    public void CallWithOutput(IReportOperation operation, ColumnInfo2 in_, IReportHandler listener, ColumnInfo2 out_) {
        this.CallFull(null, operation, in_, listener, out_);
    }

    public void CallFull(string name, IReportOperation operation, ColumnInfo2 in_, IReportHandler listener, ColumnInfo2 out_) {
        RsbItemAdapter inAdapter = null;
        RsbItemAdapter outAdapter = null;
        CacheResultHandler handler;
        if(name == null && operation == null) {
            throw new ScriptException("rsb:call", "The operation must be specified.");
        }
        if(in_ == null) {
            in_ = new RsbItemAdapter(new DataItem());
        }
        // A missing output becomes a new writable item. A supplied output must report itself
        // writable, as the items from CreateItem do.
        if(out_ == null) {
            RsbItemAdapter created = new RsbItemAdapter(new DataItem());
            created.SetWritable(true);
            out_ = created;
        }
        if(in_ is RsbItemAdapter) {
            inAdapter = (RsbItemAdapter) in_;
        } else {
            throw new ScriptException("rsb:call", "The input item used with the call is not a valid MelmeTro item.");
        }
        if(out_ is RsbItemAdapter) {
            outAdapter = (RsbItemAdapter) out_;
        } else {
            throw new ScriptException("rsb:call", "The input item used with the call is not a valid MelmeTro item.");
        }
        if(!outAdapter.IsWritable()) {
            throw new ScriptException("rsb:call", "Input item cannot be used as an output item for another operation.");
        }
        handler = new CacheResultHandler(listener);
        if(name != null) {
            context.ExecuteNamed(name, inAdapter.GetItem(), handler, outAdapter.GetItem(), null);
        } else {
            context.ExecuteProcessor(operation, inAdapter.GetItem(), handler, outAdapter.GetItem(), null);
        }
    }

    public void SetItemKey(string key) {
        // Removes the given attribute from the input item. Publish calls this with "*" after every
        // write.
        this.input.RemoveAttribute(key);
    }

    /// <summary>
    /// Items created here are writable, so they can serve as the output item of CallFull.
    /// </summary>
    public ColumnInfo2 CreateItem() {
        RsbItemAdapter created = new RsbItemAdapter(new DataItem());
        created.SetWritable(true);
        return created;
    }

    public RequestContext GetContext() {
        return context;
    }

    public string GetItemValue(string name) {
        return item.GetAttribute(name);
    }

    public string GetItemValueAt(string name, int index) {
        return item.GetValueAt(name, index);
    }

    public int GetItemLength(string name) {
        return item.GetValueCount(name);
    }

    public ColumnInfo2 GetItem() {
        return item;
    }

    public ColumnInfo2 GetOutputItem() {
        return this.output;
    }

    public ColumnInfo2 GetInputItem() {
        return this.input;
    }

    public string ResolveName(string name) {
        if(name == null) {
            return null;
        }
        return EngineHelpers.ResolvePath(context, name);
    }

    /// <summary>
    /// With CloneItems set, a shared clone is written instead of the live item. The finally runs
    /// SetItemKey("*") on the input even when the write throws.
    /// </summary>
    public void Publish() {
        try {
            DataItem published = this.input.GetItem();
            if(context.response.CloneItems) {
                published = DataItem.CloneShared(published, true);
            }
            writer.WriteResponse(context, published);
        } finally {
            this.SetItemKey("*");
        }
    }

    public void PublishWithTitle(string title, string description) {
        this.input.SetAttribute("rss:title", title);
        this.input.SetAttribute("rss:description", description);
        this.Publish();
    }

    public void AddField(string name, string value) {
        this.input.SetAttribute(name, value);
    }

    public void AddFieldWithLength(string name, string value, int length) {
        this.input.SetIndexedValue(name, value, length);
    }

    /// <summary>
    /// Asks the context to create the named service. It does not read an item value.
    /// </summary>
    public object GetValue(string name) {
        return context.CreateService(name);
    }

    public ColumnInfo2[] ExecuteAndCollect(IReportOperation operation, ColumnInfo2 in_) {
        // The feed is built for the name on top of the context's name stack.
        FeedCache feed = new FeedCache(context, (string)context.nameStack.Peek(), operation);
        return this.CollectItems(feed, in_);
    }

    private ColumnInfo2[] CollectItems(FeedCache feed, ColumnInfo2 in_) {
        ColumnInfo2[] results = new ColumnInfo2[0];
        // ModeAll is set on the feed before processing. When an input is given, it is pushed as
        // the current item and the feed uses the cache key. The finally pops the item only in that
        // case, which keeps pushes and pops paired.
        feed.FeedMode = FeedCache.ModeAll;
        try {
            if(in_ != null) {
                feed.UseCacheKey = true;
                context.PushItem(((RsbItemAdapter) in_).GetItem());
            } else {
                feed.UseCacheKey = false;
            }
            feed.Process(context);
            ObjectList items = feed.GetItems();
            // The first collected item is copied into this caller's output, and the rest are
            // returned. For example, 4 items give output from item 0 and an array of 3. With one
            // item or none, the array is empty and the output is not changed.
            if(items != null && items.ItemCount() > 1) {
                this.output.CopyFrom(new RsbItemAdapter((DataItem) items.GetItem(0)));
                results = new ColumnInfo2[items.ItemCount() - 1];
                for(int i = 1; i < items.ItemCount(); i++) {
                    results[i - 1] = new RsbItemAdapter((DataItem) items.ItemAt(i));
                }
            }
        } finally {
            if(in_ != null) {
                context.PopItem();
            }
        }
        return results;
    }
}
}
