namespace IntegratedErosionToolkit
{
    /**
     * This object allows drop-down lists to display text that isn't the same as the toString function of the objects.
     * Like names of climates from their files instead of the file names. Just create a new object of this type and put in
     * the object and a function to execute if the toString function is called. Otherwise it should be transparent. 
     * 
     * 
     * */

    class ToStringWrapper<T>
    {
        private toStringDelegate customToString;
        public T item;

        public ToStringWrapper(T item, toStringDelegate customToString)
        {
            this.item = item;
            this.customToString = customToString;
        }

        public override string ToString()
        {
            // Calls the delegate on every display, so a null delegate throws here and not in the
            // constructor.
            return customToString();
        }
    }

}
