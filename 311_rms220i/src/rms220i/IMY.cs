namespace rms220i {/// <summary>
/// InsertOptionValueOnline uses the insertOptionValue web service to insert an option
/// value online.
/// </summary>
internal class IMY:IMw {
protected internal override IDe ru(){IDe client=IDe.U(v,T(),M);
return client;
}}// end of class InsertOptionValueOnline
}
