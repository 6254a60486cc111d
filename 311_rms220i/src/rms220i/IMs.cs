namespace rms220i {/// <summary>
/// InsertOptionValueOnPrem uses the insertOptionValue web service to insert an option
/// value on premises.
/// </summary>
internal class IMs:IMw {
protected internal override IDe ru(){IDe client=IDe.U(v,T(),M);
return client;
}




}// end of class InsertOptionValueOnPrem
}
