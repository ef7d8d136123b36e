namespace mineTix.Common.CommunicationService
{
    using System;
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// A mineTix message dispatch manager serves as an event dispatcher in the context of decapsulated communications within the mineTix node server.
    /// This allows the node server to monitor specific messages being received by using a pub-sub model.
    /// </summary>
    public class tvMessageDispatchManager
    {
        /// <summary>
        /// Variables for the dispatch manager
        /// </summary>
        static Hashtable _subscriptions = new Hashtable();

        /// <summary>
        /// Delegate to handle the completion of the rx message queue item
        /// </summary>
        public delegate void updateHandler(object originator, rxQueItemArgs rxItem);
        
        /// <summary>
        /// If delegate method has been supplied, call this method and pass the received rx queue item along.
        /// </summary>
        public event updateHandler PropertyChanged;

        /// <summary>
        /// Added elements
        /// </summary>
        private rxQueItem _rxQueItem;

        /// <summary>
        /// Default constructor
        /// </summary>
        public tvMessageDispatchManager()
        {
        }

        /// <summary>
        /// Trigger the property changed update event handler using the received rx item
        /// </summary>
        /// <param name="rxItem">raw data from received UDP message as an rxQueItem</param>
        protected void OnPropertyChanged(rxQueItem rxItem)
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            updateHandler handler = PropertyChanged;

            if ((handler != null))
            {
                handler(this, new rxQueItemArgs(rxItem));
            }
        }

        /// <summary>
        /// A client application that wants to subscribe to one or more messages will use this method.
        /// </summary>
        /// <param name="subscriber">Event handler method to fire during an event of the specified type</param>
        /// <param name="tvMessageItem">Message operational command to attach to targeted event</param>
        /// <param name="tvSerialNumber">mineTix Node serialnumber or "" for all nodes.</param>
        /// <param name="tvSourceName">Originating application name for attachment event</param>
        public void Attach(updateHandler subscriber, tvServerOperationalCommand tvMessageItem, string tvSerialNumber, string tvSourceName)
        {
            subscriptionGroup sg = new subscriptionGroup(tvMessageItem, tvSerialNumber, tvSourceName);
                        
            LocalAttach(subscriber, sg);
        }

        public void Attach(updateHandler subscriber, tvServerOperationalCommand tvMessageItem, string tvSourceName)
        {
            // An empty serial number is used as the value for all nodes, following the parameter
            // description of the overload above.
            subscriptionGroup sg = new subscriptionGroup(tvMessageItem, "", tvSourceName);

            LocalAttach(subscriber, sg);
        }

        private void LocalAttach(updateHandler subscriber, subscriptionGroup subscriptions)
        {
            List<subscriptionGroup> currentValue;

            //check for a new subscriber by searching the key for the key
            if (!_subscriptions.ContainsKey(subscriber))
            {
                //create a new subscriber event
                currentValue = new List<subscriptionGroup> { subscriptions };

                //update the master subscriber list
                _subscriptions.Add(subscriber, currentValue);
            }
            else
            {
                //update the subscriptions for the existing subscriber
                currentValue = (List<subscriptionGroup>)_subscriptions[subscriber];
                // A subscription equal to one the subscriber already holds is not added again, so
                // attaching twice with the same command, serial number and source name has no
                // further effect.
                if (!currentValue.Contains(subscriptions))
                {
                    // The first subscription for a new subscriber is added without taking this
                    // lock, while later subscriptions take it.
                    lock (_subscriptions)
                    {
                        //add the new subscription to the existing subscriber
                        currentValue.Add(subscriptions);

                        //update the subscription list for the delegate in question
                        _subscriptions[subscriber] = currentValue;
                    }
                }
            }
        }

        /// <summary>
        /// A client application that no longer wants to be subscribed to a specific event type calls this method to remove that subscription.
        /// </summary>
        /// <param name="subscriber">Event handler method currently attached to specified event</param>
        public void Detach(updateHandler subscriber)
        {
            // The command and serial number here have no effect, because a false flag removes the
            // whole subscriber entry regardless of the group passed in.
            subscriptionGroup sg = new subscriptionGroup(tvServerOperationalCommand.getServerInfo, "");

            LocalDetach(subscriber, sg, false);
        }

        /// <summary>
        /// A client application that no longer wants to be subscribed to a specific event type calls this method to remove that subscription.
        /// </summary>
        /// <param name="subscriber">Event handler method currently attached to specified event.</param>
        /// <param name="tvOpCommand">Event type.</param>
        public void Detach(updateHandler subscriber, tvServerOperationalCommand tvOpCommand)
        {
            // The group is built from the command and an empty serial number, so this overload
            // removes only the subscription made for all nodes for that command.
            subscriptionGroup sg = new subscriptionGroup(tvOpCommand, "");
            
            LocalDetach(subscriber, sg, true);
        }

        public void Detach(updateHandler subscriber, tvServerOperationalCommand tvOpCommand, string serialNo)
        {
            subscriptionGroup sg = new subscriptionGroup(tvOpCommand, serialNo);

            LocalDetach(subscriber, sg, true);
        }

        private void LocalDetach(updateHandler subscriber, subscriptionGroup subscription, bool modifyFlag)
        {
            List<subscriptionGroup> currentValue;

            //If no message is supplied, remove subscriber key
            if (modifyFlag)
            {
                // The Hashtable indexer returns null for a subscriber that was never attached, so
                // the null check lets detaching an unknown subscriber do nothing.
                currentValue = (List<subscriptionGroup>)_subscriptions[subscriber];
                if (currentValue != null && currentValue.Contains(subscription))
                {
                    lock (_subscriptions)
                    {
                        // Only the matching subscription is removed; when the last one is removed,
                        // the subscriber keeps an empty list in the table and is never notified.
                        currentValue.Remove(subscription);
                    }
                }
            }
            else
            {
                lock (_subscriptions)
                {
                    _subscriptions.Remove(subscriber);
                }
            }
        }

        //Invoke the Dispatch Method
        /// <summary>
        /// Triggers a signal for a message dispatch.
        /// </summary>
        /// <param name="rxItem">Raw data of the received UDP operational command as an rxQueItem</param>
        public void Notify(rxQueItem rxItem)
        {
            // The received item is stored in a field, but only the working copy is passed on to
            // handlers.
            _rxQueItem = rxItem;

            //Create a working copy of the received queue item
            rxQueItem qItem = new rxQueItem(rxItem);

            // An exception raised by a handler is swallowed and the next server message is
            // dispatched; one raised during matching ends this item.
            try
            {
                updateHandler currentHandler;
                updateHandler lastHandler;

                //process each udp server message in the received queue item
                foreach (tvUDPMessageServer message in rxItem.ServerMessages)
                {
                    // The event is rebuilt from nothing for each server message, so only the
                    // handlers that match this one message are invoked for it.
                    PropertyChanged = null;
                    currentHandler = null;
                    lastHandler = null;
                    // The working copy holds exactly one server message at a time, so each handler
                    // receives only the message that matched its subscription.
                    qItem.ServerMessages.Clear();
                    qItem.ServerMessages.Add(message);

                    //Loop through list of subscribers
                    lock (_subscriptions)
                    {
                        // Enumerating the Hashtable while another thread adds or removes a
                        // subscriber would throw, so the enumeration runs under the same lock used
                        // by attach and detach.
                        foreach (DictionaryEntry item in _subscriptions)
                        {
                            //item.Key as delegate
                            //item.Value as List<subscriptions>

                            //loop through the list of subscriptions associated with this subscriber
                            foreach (subscriptionGroup subScription in (List<subscriptionGroup>)item.Value)
                            {
                                //if this delegate subscribes to a given event, include the subscriber in the notification event handler
                                if (subScription.isEqual(message, qItem))
                                {
                                    //get the delegate that is associated with a current subscription
                                    currentHandler = (updateHandler)item.Key;
                                    // A subscriber with several subscriptions that all match the
                                    // same message is added to the event only once, because its
                                    // subscriptions are checked one after another and compared
                                    // against the handler added last.
                                    if (currentHandler != lastHandler)
                                    {
                                        PropertyChanged += currentHandler;

                                        //Stop multicast being received by several subscriptions from a particular subscriber
                                        lastHandler = currentHandler;
                                    }
                                }
                            }
                        }
                    }

                    //message signal for after the process has finished
                    try { OnPropertyChanged(qItem); }
                    catch { }
                }
            }
            catch
            {
            }
        }

        //Get subscription information for a specific client
        /// <summary>
        /// Retrieves the current client subscription data.
        /// </summary>
        /// <param name="subscriber">Client subscription information to process from comms dispatch manager</param>
        public List<subscriptionGroup> GetSubscriberData(updateHandler subscriber)
        {
            List<subscriptionGroup> temp;

            // The returned list is the one held in the table, so any change a caller makes to it
            // also changes what Notify matches.
            if (_subscriptions.ContainsKey(subscriber))
            {
                temp = (List<subscriptionGroup>)_subscriptions[subscriber];
            }
            else
            {
                // Null rather than an empty list signals that the subscriber has never been
                // attached or has been fully detached.
                temp = null;
            }

            return temp;
        }
    }
}
